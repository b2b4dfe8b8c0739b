/*
 * Wraps three native library records (an identifier, volume metadata and a parameter-set payload)
 * in managed classes. Each class owns one natively allocated object through a pointer. It
 * allocates raw memory with the module's operator_new, builds the object in place, reads fields
 * through module getters, and compares and serializes by passing its pointer to module op_Call
 * overloads. On finalization it destroys the object and frees the same byte count. GC.KeepAlive
 * calls after each native access keep a wrapper from being finalized while the module still uses
 * its pointer. The generic OcaLibVol pairs a private copy of a metadata wrapper with a data value
 * of any type.
 */
namespace Oca.Occ.DataTypes.Library {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Globalization;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.ConstrainedExecution;
    using global::System.Runtime.ExceptionServices;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.Serialization;
    using global::System.Security;
    
    [Serializable()]
    public sealed partial class OcaLibraryIdentifier : ISerializable, IEquatable<OcaLibraryIdentifier> {
        
        /// <summary>
        /// Owned pointer to the native identifier. It is null until a native constructor succeeds
        /// and null again after ReleaseNative. op_Implicit hands it out without giving up
        /// ownership.
        /// </summary>
        [SecurityCritical()]
        private unsafe global::OcaLibraryIdentifier* m_native;
        
        /// <summary>
        /// Builds a separate native copy of source through the module's copy constructor, so the
        /// two wrappers never share one native object and never free it twice.
        /// </summary>
        public unsafe OcaLibraryIdentifier(OcaLibraryIdentifier source) {
            // Cleared before the argument check so that if the check throws, the finalizer of this
            // half-built object finds nothing to release.
            this.m_native = null;
            if ((null == (object)source)) {
                throw new global::System.ArgumentNullException("source");
            }
            {
                // Requests 48 raw bytes. The same count is passed to operator_delete in the
                // finally block and in ReleaseNative, so a change here must be made in all of
                // them.
                global::OcaLibraryIdentifier* alloc = ((global::OcaLibraryIdentifier*)(global::OcaLibraryIdentifier_Module.operator_new(((global::System.UInt64)(48)))));
                bool isCompleted = false;
                try {
                    // A null allocation does not throw here. m_native stays null and isCompleted
                    // is set, so nothing is freed.
                    if ((alloc != null)) {
                        // Constructs the copy in place inside alloc and keeps the pointer the
                        // module returns.
                        this.m_native = global::OcaLibraryIdentifier_Module.OcaLibraryIdentifier(alloc, source.m_native);
                        isCompleted = true;
                    }
                    else {
                        this.m_native = null;
                        isCompleted = true;
                    }
                }
                finally {
                    // isCompleted is false only when the native constructor threw. The memory then
                    // holds no built object, so it is freed with operator_delete alone and Destroy
                    // is not called.
                    if ((isCompleted == false)) {
                        global::OcaLibraryIdentifier_Module.operator_delete(((void*)(alloc)), ((global::System.UInt64)(48)));
                    }
                }
            }
            // Keeps source alive until its native object has been fully read by the copy.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Builds an identifier from a volume type and an object number. The type's native pointer
        /// is passed through op_Implicit, and oNo is converted to uint.
        /// </summary>
        public unsafe OcaLibraryIdentifier(OcaLibVolType type, Oca.Occ.DataTypes.Framework.OcaONo oNo) {
            this.m_native = null;
            if ((null == (object)type)) {
                throw new global::System.ArgumentNullException("type");
            }
            {
                global::OcaLibraryIdentifier* alloc = ((global::OcaLibraryIdentifier*)(global::OcaLibraryIdentifier_Module.operator_new(((global::System.UInt64)(48)))));
                bool isCompleted = false;
                try {
                    if ((alloc != null)) {
                        this.m_native = global::OcaLibraryIdentifier_Module.OcaLibraryIdentifier(alloc, type.op_Implicit(), ((uint)(oNo)));
                        isCompleted = true;
                    }
                    else {
                        this.m_native = null;
                        isCompleted = true;
                    }
                }
                finally {
                    if ((isCompleted == false)) {
                        global::OcaLibraryIdentifier_Module.operator_delete(((void*)(alloc)), ((global::System.UInt64)(48)));
                    }
                }
            }
            // type still owns the pointer handed to the native constructor, so it is kept alive
            // until that call has returned.
            GC.KeepAlive(type);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Finalization is the release path shown in this class. It destroys and frees the native
        /// object through Dispose(false).
        /// </summary>
        ~OcaLibraryIdentifier() {
            this.Dispose(false);
        }
        
        /// <summary>
        /// Every read goes to the native object and converts the result to the managed type.
        /// Nothing is cached in the wrapper.
        /// </summary>
        public unsafe OcaLibVolType Type {
            get {
                OcaLibVolType return_ = ((OcaLibVolType)(global::OcaLibraryIdentifier_Module.get_Type(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        /// <summary>
        /// Read from the native object and converted to OcaONo on each call.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaONo ONo {
            get {
                Oca.Occ.DataTypes.Framework.OcaONo return_ = ((Oca.Occ.DataTypes.Framework.OcaONo)(global::OcaLibraryIdentifier_Module.get_ONo(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj) {
            // as yields null for null or for any other type, and Equals(OcaLibraryIdentifier) then
            // returns false.
            OcaLibraryIdentifier other = (obj as OcaLibraryIdentifier);
            return this.Equals(other);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaLibraryIdentifier other) {
            // True only when other is non-null and == agrees. == compares the native objects by
            // value, not by reference identity.
            System.Boolean return_ = (null != (object)other);
            if (return_) {
                return_ = (this == other);
            }
            return return_;
        }
        
        /// <summary>
        /// XOR of the Type and ONo hashes, for example 12 ^ 5 = 9. Both are read from the native
        /// fields on every call and never stored.
        /// </summary>
        public sealed override int GetHashCode() {
            Oca.Occ.DataTypes.Framework.OcaONo m_oNo = this.ONo;
            int return_ = (this.Type.GetHashCode() ^ m_oNo.GetHashCode());
            GC.KeepAlive(this);
            return return_;
        }
        
        /// <summary>
        /// Serializes by letting the native op_Call write the object into a SerializationWriter and
        /// storing the resulting bytes under the single key byteStream. Any reader has to look for
        /// that key.
        /// </summary>
        [SecurityCritical()]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
            if ((null == info)) {
                throw new global::System.ArgumentNullException("info");
            }
            Oca.Occ.DataTypes.Helpers.SerializationWriter buffer = new Oca.Occ.DataTypes.Helpers.SerializationWriter();
            try {
                // Fills buffer.Writer with the native object. GetBuffer is only read after this
                // call has returned.
                global::OcaLibraryIdentifier_Module.op_Call(this.m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, buffer.Writer);
                info.AddValue("byteStream", buffer.GetBuffer());
            }
            finally {
                if ((buffer != null)) {
                    ((global::System.IDisposable)(buffer)).Dispose();
                }
            }
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Casts a raw address to the native identifier type and passes it to the constructor that
        /// takes that pointer.
        /// </summary>
        public static unsafe explicit operator OcaLibraryIdentifier(void* value) {
            return new OcaLibraryIdentifier((global::OcaLibraryIdentifier*)value);
        }
        
        /// <summary>
        /// Returns the owned pointer without transferring ownership. Callers, such as other
        /// wrappers' constructors, must keep this object alive while they use the pointer.
        /// </summary>
        [SpecialName()]
        internal unsafe global::OcaLibraryIdentifier* op_Implicit() {
            return this.m_native;
        }
        
        /// <summary>
        /// Two nulls are equal and a single null gives false. Two non-null operands are compared by
        /// the native op_Call on their pointers. The casts to object make the null tests reference
        /// checks instead of recursing into this operator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaLibraryIdentifier lhs, OcaLibraryIdentifier rhs) {
            System.Boolean result = false;
            if ((null != (object)lhs)) {
                if ((null != (object)rhs)) {
                    result = global::OcaLibraryIdentifier_Module.op_Call(lhs.m_native, rhs.m_native);
                }
            }
            else {
                result = (null == (object)rhs);
            }
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaLibraryIdentifier lhs, OcaLibraryIdentifier rhs) {
            // Defined as the negation of ==, so it follows the same null rules.
            return !(lhs == rhs);
        }
        
        /// <summary>
        /// Runs the native destructor with Destroy, then frees the 48 bytes. Clearing m_native
        /// afterwards turns a second call into a no-op.
        /// </summary>
        private unsafe void ReleaseNative() {
            global::OcaLibraryIdentifier* native = this.m_native;
            if ((native != null)) {
                global::OcaLibraryIdentifier_Module.Destroy(native);
                global::OcaLibraryIdentifier_Module.operator_delete(((void*)(native)), ((global::System.UInt64)(48)));
            }
            this.m_native = null;
        }
        
        /// <summary>
        /// Releases the native object whatever the disposing flag says.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            this.ReleaseNative();
        }
    }
    
    [Serializable()]
    public sealed partial class OcaLibVolMetadata : ISerializable, IEquatable<OcaLibVolMetadata> {
        
        /// <summary>
        /// Owned pointer to a 152-byte native metadata object. It follows the same null and
        /// ownership rules as the identifier's pointer.
        /// </summary>
        [SecurityCritical()]
        private unsafe global::OcaLibVolMetadata* m_native;
        
        /// <summary>
        /// Copy constructor. OcaLibVol uses it so that each volume owns a native metadata object of
        /// its own.
        /// </summary>
        public unsafe OcaLibVolMetadata(OcaLibVolMetadata source) {
            this.m_native = null;
            if ((null == (object)source)) {
                throw new global::System.ArgumentNullException("source");
            }
            {
                // The 152-byte count must match every operator_delete count in this class.
                global::OcaLibVolMetadata* alloc = ((global::OcaLibVolMetadata*)(global::OcaLibVolMetadata_Module.operator_new(((global::System.UInt64)(152)))));
                bool isCompleted = false;
                try {
                    if ((alloc != null)) {
                        this.m_native = global::OcaLibVolMetadata_Module.OcaLibVolMetadata(alloc, source.m_native);
                        isCompleted = true;
                    }
                    else {
                        this.m_native = null;
                        isCompleted = true;
                    }
                }
                finally {
                    // Reached only when the native constructor threw. The raw memory is freed
                    // without Destroy.
                    if ((isCompleted == false)) {
                        global::OcaLibVolMetadata_Module.operator_delete(((void*)(alloc)), ((global::System.UInt64)(152)));
                    }
                }
            }
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// name, volType, creator and update must be non-null. access and version are converted by
        /// casts without a null check. update is converted straight to a native OcaTimePTP pointer.
        /// </summary>
        public unsafe OcaLibVolMetadata(OcaString name, OcaLibVolType volType, OcaLibAccess access, OcaUint32 version, OcaString creator, Oca.Occ.DataTypes.Clocking.OcaTimePTP update) {
            this.m_native = null;
            if ((null == (object)name)) {
                throw new global::System.ArgumentNullException("name");
            }
            if ((null == (object)volType)) {
                throw new global::System.ArgumentNullException("volType");
            }
            if ((null == (object)creator)) {
                throw new global::System.ArgumentNullException("creator");
            }
            if ((null == (object)update)) {
                throw new global::System.ArgumentNullException("update");
            }
            {
                global::OcaLibVolMetadata* alloc = ((global::OcaLibVolMetadata*)(global::OcaLibVolMetadata_Module.operator_new(((global::System.UInt64)(152)))));
                bool isCompleted = false;
                try {
                    if ((alloc != null)) {
                        // Passes the native pointers of the reference arguments plus the converted
                        // access and version values into the in-place native constructor.
                        this.m_native = global::OcaLibVolMetadata_Module.OcaLibVolMetadata(alloc, name.op_Implicit(), volType.op_Implicit(), ((global::OcaLibAccess)(access)), ((uint)(version)), creator.op_Implicit(), (global::OcaTimePTP*)update);
                        isCompleted = true;
                    }
                    else {
                        this.m_native = null;
                        isCompleted = true;
                    }
                }
                finally {
                    if ((isCompleted == false)) {
                        global::OcaLibVolMetadata_Module.operator_delete(((void*)(alloc)), ((global::System.UInt64)(152)));
                    }
                }
            }
            // Each argument whose native data was passed in is kept alive until the native
            // constructor has finished.
            GC.KeepAlive(name);
            GC.KeepAlive(volType);
            GC.KeepAlive(creator);
            GC.KeepAlive(update);
            GC.KeepAlive(this);
        }
        
        ~OcaLibVolMetadata() {
            this.Dispose(false);
        }
        
        /// <summary>
        /// Each getter converts the native value to a managed one on every call. Name and Creator
        /// are returned as OcaString.
        /// </summary>
        public unsafe OcaString Name {
            get {
                OcaString return_ = ((OcaString)(global::OcaLibVolMetadata_Module.get_Name(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        public unsafe OcaLibVolType VolType {
            get {
                OcaLibVolType return_ = ((OcaLibVolType)(global::OcaLibVolMetadata_Module.get_VolType(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        /// <summary>
        /// The native access value is assigned to OcaLibAccess directly, with no explicit
        /// conversion.
        /// </summary>
        public unsafe OcaLibAccess Access {
            get {
                OcaLibAccess return_ = global::OcaLibVolMetadata_Module.get_Access(this.m_native);
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        public unsafe OcaUint32 Version {
            get {
                OcaUint32 return_ = ((OcaUint32)(global::OcaLibVolMetadata_Module.get_Version(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        public unsafe OcaString Creator {
            get {
                OcaString return_ = ((OcaString)(global::OcaLibVolMetadata_Module.get_Creator(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        public unsafe Oca.Occ.DataTypes.Clocking.OcaTimePTP Update {
            get {
                Oca.Occ.DataTypes.Clocking.OcaTimePTP return_ = ((Oca.Occ.DataTypes.Clocking.OcaTimePTP)(global::OcaLibVolMetadata_Module.get_Update(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj) {
            // Any non-metadata object or null becomes null here, which makes the result false.
            OcaLibVolMetadata other = (obj as OcaLibVolMetadata);
            return this.Equals(other);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaLibVolMetadata other) {
            System.Boolean return_ = (null != (object)other);
            if (return_) {
                return_ = (this == other);
            }
            return return_;
        }
        
        /// <summary>
        /// XOR of all six field hashes. XOR ignores grouping and order, so the nesting does not
        /// change the result. For example, hashes 1, 2, 4, 8, 16 and 32 give 63.
        /// </summary>
        public sealed override int GetHashCode() {
            OcaUint32 m_version = this.Version;
            int return_ = (((((OcaLibAccess)(this.Access)).GetHashCode() ^ this.Name.GetHashCode()) 
                        ^ (this.VolType.GetHashCode() 
                            ^ (this.Creator.GetHashCode() 
                                ^ this.Update.GetHashCode()))) 
                        ^ m_version.GetHashCode());
            GC.KeepAlive(this);
            return return_;
        }
        
        /// <summary>
        /// Same scheme as the identifier: native op_Call writes the bytes and they are stored under
        /// byteStream.
        /// </summary>
        [SecurityCritical()]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
            if ((null == info)) {
                throw new global::System.ArgumentNullException("info");
            }
            Oca.Occ.DataTypes.Helpers.SerializationWriter buffer = new Oca.Occ.DataTypes.Helpers.SerializationWriter();
            try {
                global::OcaLibVolMetadata_Module.op_Call(this.m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, buffer.Writer);
                info.AddValue("byteStream", buffer.GetBuffer());
            }
            finally {
                if ((buffer != null)) {
                    ((global::System.IDisposable)(buffer)).Dispose();
                }
            }
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Casts the raw address to the native metadata type and hands it to the matching
        /// constructor.
        /// </summary>
        public static unsafe explicit operator OcaLibVolMetadata(void* value) {
            return new OcaLibVolMetadata((global::OcaLibVolMetadata*)value);
        }
        
        /// <summary>
        /// Other wrappers borrow this pointer. The metadata object keeps ownership and must outlive
        /// their use of it.
        /// </summary>
        [SpecialName()]
        internal unsafe global::OcaLibVolMetadata* op_Implicit() {
            return this.m_native;
        }
        
        /// <summary>
        /// Same null rules as the identifier's ==. Two non-null operands are compared by value in
        /// native code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaLibVolMetadata lhs, OcaLibVolMetadata rhs) {
            System.Boolean result = false;
            if ((null != (object)lhs)) {
                if ((null != (object)rhs)) {
                    result = global::OcaLibVolMetadata_Module.op_Call(lhs.m_native, rhs.m_native);
                }
            }
            else {
                result = (null == (object)rhs);
            }
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaLibVolMetadata lhs, OcaLibVolMetadata rhs) {
            return !(lhs == rhs);
        }
        
        /// <summary>
        /// Destroys and then frees the 152 bytes, and clears the field so that repeated calls do
        /// nothing.
        /// </summary>
        private unsafe void ReleaseNative() {
            global::OcaLibVolMetadata* native = this.m_native;
            if ((native != null)) {
                global::OcaLibVolMetadata_Module.Destroy(native);
                global::OcaLibVolMetadata_Module.operator_delete(((void*)(native)), ((global::System.UInt64)(152)));
            }
            this.m_native = null;
        }
        
        /// <summary>
        /// Releases the native object regardless of disposing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            this.ReleaseNative();
        }
    }
    
    /// <summary>
    /// Generic volume that owns a private copy of its metadata and holds a data value of any type.
    /// Equality, hashing, formatting and serialization are built from those two parts.
    /// </summary>
    [Serializable()]
    public sealed class OcaLibVol<TLibVolClass> : ISerializable, IEquatable<OcaLibVol<TLibVolClass>> {
        
        /// <summary>
        /// Either a fresh copy made by a constructor here or the deserialized value, never the
        /// caller's instance.
        /// </summary>
        private OcaLibVolMetadata m_metadata;
        
        /// <summary>
        /// Stored exactly as passed in. The constructors do not clone it.
        /// </summary>
        private TLibVolClass m_data;
        
        public OcaLibVolMetadata Metadata {
            get {
                return this.m_metadata;
            }
        }
        
        public TLibVolClass Data {
            get {
                return this.m_data;
            }
        }
        
        /// <summary>
        /// Both arguments must be non-null. The null test on data boxes it, so a non-nullable value
        /// type for TLibVolClass always passes.
        /// </summary>
        public OcaLibVol(OcaLibVolMetadata metadata, TLibVolClass data) {
            this.m_metadata = null;
            if ((null == (object)metadata)) {
                throw new global::System.ArgumentNullException("metadata");
            }
            if ((null == (object)data)) {
                throw new global::System.ArgumentNullException("data");
            }
            // Copying gives the volume its own native metadata, so finalizing the caller's wrapper
            // cannot free the object this volume reads.
            this.m_metadata = new OcaLibVolMetadata(metadata);
            this.m_data = data;
        }
        
        /// <summary>
        /// Copies source's metadata into a new native object but reuses source's data value as it
        /// is.
        /// </summary>
        public OcaLibVol(OcaLibVol<TLibVolClass> source) {
            this.m_metadata = null;
            if ((null == (object)source)) {
                throw new global::System.ArgumentNullException("source");
            }
            this.m_metadata = new OcaLibVolMetadata(source.m_metadata);
            this.m_data = source.m_data;
        }
        
        /// <summary>
        /// Rebuilds the volume from the metadata and data keys that GetObjectData writes. Renaming
        /// a key on one side breaks the other.
        /// </summary>
        internal OcaLibVol(SerializationInfo info, StreamingContext context) {
            this.m_metadata = null;
            if ((null == info)) {
                throw new global::System.ArgumentNullException("info");
            }
            this.m_metadata = ((OcaLibVolMetadata)(info.GetValue("metadata", typeof(OcaLibVolMetadata))));
            this.m_data = ((TLibVolClass)(info.GetValue("data", typeof(TLibVolClass))));
            GC.KeepAlive(this);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaLibVol<TLibVolClass> other) {
            // Null gives false. Otherwise == decides, comparing metadata and data by value.
            System.Boolean return_ = (null != (object)other);
            if (return_) {
                return_ = (this == other);
            }
            return return_;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj) {
            // as turns non-matching types into null, so Equals(object) returns false for them.
            OcaLibVol<TLibVolClass> other = (obj as OcaLibVol<TLibVolClass>);
            return this.Equals(other);
        }
        
        /// <summary>
        /// XOR of the data hash and the metadata hash, for example 6 ^ 3 = 5. It agrees with == as
        /// long as each part's hash agrees with its own Equals.
        /// </summary>
        public sealed override int GetHashCode() {
            TLibVolClass m_data = this.m_data;
            OcaLibVolMetadata m_metadata = this.m_metadata;
            int return_ = (((TLibVolClass)(m_data)).GetHashCode() ^ m_metadata.GetHashCode());
            GC.KeepAlive(this);
            return return_;
        }
        
        public sealed override string ToString() {
            TLibVolClass m_data = this.m_data;
            OcaLibVolMetadata m_metadata = this.m_metadata;
            // The invariant culture keeps the text the same under any thread culture. Each part is
            // formatted by its own ToString.
            System.String result = string.Format(CultureInfo.InvariantCulture, "metadata: {0},data: {1}", m_metadata, m_data);
            GC.KeepAlive(this);
            return result;
        }
        
        /// <summary>
        /// Stores the two parts under metadata and data, the keys the serialization constructor
        /// reads back.
        /// </summary>
        [SecurityCritical()]
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            if ((null == info)) {
                throw new global::System.ArgumentNullException("info");
            }
            info.AddValue("metadata", this.Metadata);
            info.AddValue("data", this.Data);
            GC.KeepAlive(this);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaLibVol<TLibVolClass> lhs, OcaLibVol<TLibVolClass> rhs) {
            System.Boolean result = false;
            if ((null != (object)lhs)) {
                if ((null != (object)rhs)) {
                    // Metadata is compared by native value and data by TLibVolClass's Equals. &&
                    // skips the data comparison when the metadata differs.
                    result = (lhs.m_metadata.Equals(rhs.m_metadata) 
                                && lhs.m_data.Equals(rhs.m_data));
                }
            }
            else {
                // Reached only when lhs is null, so the result is true exactly when rhs is also
                // null.
                result = (null == (object)rhs);
            }
            return result;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaLibVol<TLibVolClass> lhs, OcaLibVol<TLibVolClass> rhs) {
            return !(lhs == rhs);
        }
    }
    
    [Serializable()]
    public sealed partial class OcaLibVolData_ParamSet : ISerializable, IEquatable<OcaLibVolData_ParamSet> {
        
        /// <summary>
        /// Owned pointer to a 40-byte native parameter-set object. The 40 must match every
        /// operator_delete count in this class.
        /// </summary>
        [SecurityCritical()]
        private unsafe global::OcaLibVolData_ParamSet* m_native;
        
        /// <summary>
        /// Makes an independent native copy, so source and the new wrapper each free only their own
        /// object.
        /// </summary>
        public unsafe OcaLibVolData_ParamSet(OcaLibVolData_ParamSet source) {
            this.m_native = null;
            if ((null == (object)source)) {
                throw new global::System.ArgumentNullException("source");
            }
            {
                global::OcaLibVolData_ParamSet* alloc = ((global::OcaLibVolData_ParamSet*)(global::OcaLibVolData_ParamSet_Module.operator_new(((global::System.UInt64)(40)))));
                bool isCompleted = false;
                try {
                    if ((alloc != null)) {
                        this.m_native = global::OcaLibVolData_ParamSet_Module.OcaLibVolData_ParamSet(alloc, source.m_native);
                        isCompleted = true;
                    }
                    else {
                        this.m_native = null;
                        isCompleted = true;
                    }
                }
                finally {
                    // The native copy constructor threw, so only the raw 40 bytes are returned.
                    if ((isCompleted == false)) {
                        global::OcaLibVolData_ParamSet_Module.operator_delete(((void*)(alloc)), ((global::System.UInt64)(40)));
                    }
                }
            }
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Only parData is null-checked. targetBlockType is converted to uint, and parData passes
        /// its native pointer through op_Implicit.
        /// </summary>
        public unsafe OcaLibVolData_ParamSet(Oca.Occ.DataTypes.Framework.OcaONo targetBlockType, OcaBlob parData) {
            this.m_native = null;
            if ((null == (object)parData)) {
                throw new global::System.ArgumentNullException("parData");
            }
            {
                global::OcaLibVolData_ParamSet* alloc = ((global::OcaLibVolData_ParamSet*)(global::OcaLibVolData_ParamSet_Module.operator_new(((global::System.UInt64)(40)))));
                bool isCompleted = false;
                try {
                    if ((alloc != null)) {
                        this.m_native = global::OcaLibVolData_ParamSet_Module.OcaLibVolData_ParamSet(alloc, ((uint)(targetBlockType)), parData.op_Implicit());
                        isCompleted = true;
                    }
                    else {
                        this.m_native = null;
                        isCompleted = true;
                    }
                }
                finally {
                    if ((isCompleted == false)) {
                        global::OcaLibVolData_ParamSet_Module.operator_delete(((void*)(alloc)), ((global::System.UInt64)(40)));
                    }
                }
            }
            // parData is kept alive until the native constructor has read its pointer.
            GC.KeepAlive(parData);
            GC.KeepAlive(this);
        }
        
        ~OcaLibVolData_ParamSet() {
            this.Dispose(false);
        }
        
        /// <summary>
        /// Read from the native object and converted to OcaONo on every access.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaONo TargetBlockType {
            get {
                Oca.Occ.DataTypes.Framework.OcaONo return_ = ((Oca.Occ.DataTypes.Framework.OcaONo)(global::OcaLibVolData_ParamSet_Module.get_TargetBlockType(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        public unsafe OcaBlob ParData {
            get {
                OcaBlob return_ = ((OcaBlob)(global::OcaLibVolData_ParamSet_Module.get_ParData(this.m_native)));
                GC.KeepAlive(this);
                return return_;
            }
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj) {
            // null and foreign types end up false through Equals(OcaLibVolData_ParamSet).
            OcaLibVolData_ParamSet other = (obj as OcaLibVolData_ParamSet);
            return this.Equals(other);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaLibVolData_ParamSet other) {
            System.Boolean return_ = (null != (object)other);
            if (return_) {
                return_ = (this == other);
            }
            return return_;
        }
        
        /// <summary>
        /// XOR of the ParData and TargetBlockType hashes, for example 10 ^ 3 = 9. Both are read
        /// from native fields each time.
        /// </summary>
        public sealed override int GetHashCode() {
            Oca.Occ.DataTypes.Framework.OcaONo m_targetBlockType = this.TargetBlockType;
            int return_ = (this.ParData.GetHashCode() ^ m_targetBlockType.GetHashCode());
            GC.KeepAlive(this);
            return return_;
        }
        
        /// <summary>
        /// The native op_Call writes the parameter set into the buffer, whose bytes are stored
        /// under byteStream.
        /// </summary>
        [SecurityCritical()]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
            if ((null == info)) {
                throw new global::System.ArgumentNullException("info");
            }
            Oca.Occ.DataTypes.Helpers.SerializationWriter buffer = new Oca.Occ.DataTypes.Helpers.SerializationWriter();
            try {
                global::OcaLibVolData_ParamSet_Module.op_Call(this.m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, buffer.Writer);
                info.AddValue("byteStream", buffer.GetBuffer());
            }
            finally {
                if ((buffer != null)) {
                    ((global::System.IDisposable)(buffer)).Dispose();
                }
            }
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Casts the raw address to the native parameter-set type and passes it to the constructor
        /// that takes it.
        /// </summary>
        public static unsafe explicit operator OcaLibVolData_ParamSet(void* value) {
            return new OcaLibVolData_ParamSet((global::OcaLibVolData_ParamSet*)value);
        }
        
        /// <summary>
        /// Borrowed pointer. Ownership stays with this wrapper.
        /// </summary>
        [SpecialName()]
        internal unsafe global::OcaLibVolData_ParamSet* op_Implicit() {
            return this.m_native;
        }
        
        /// <summary>
        /// Both null gives true and one null gives false. Otherwise the native op_Call compares the
        /// two objects by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaLibVolData_ParamSet lhs, OcaLibVolData_ParamSet rhs) {
            System.Boolean result = false;
            if ((null != (object)lhs)) {
                if ((null != (object)rhs)) {
                    result = global::OcaLibVolData_ParamSet_Module.op_Call(lhs.m_native, rhs.m_native);
                }
            }
            else {
                result = (null == (object)rhs);
            }
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaLibVolData_ParamSet lhs, OcaLibVolData_ParamSet rhs) {
            return !(lhs == rhs);
        }
        
        /// <summary>
        /// Destroy runs the native destructor before operator_delete frees the 40 bytes. The
        /// cleared field makes later calls no-ops.
        /// </summary>
        private unsafe void ReleaseNative() {
            global::OcaLibVolData_ParamSet* native = this.m_native;
            if ((native != null)) {
                global::OcaLibVolData_ParamSet_Module.Destroy(native);
                global::OcaLibVolData_ParamSet_Module.operator_delete(((void*)(native)), ((global::System.UInt64)(40)));
            }
            this.m_native = null;
        }
        
        /// <summary>
        /// Frees the native object on every call, whatever the value of disposing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            this.ReleaseNative();
        }
    }
}
