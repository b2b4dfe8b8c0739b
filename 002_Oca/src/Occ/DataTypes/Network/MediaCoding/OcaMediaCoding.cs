using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Network.MediaCoding
{
	/// <summary>
	/// Describes a single codec that can be applied to a particular kind of OCA Object.
	/// </summary>
	/// <remarks>
	/// When used inside OcaTimeMediaProperty, m_EncodingScheme must be equal to appropriate m_ClassIdentification.
	/// </remarks>
	[Serializable]
	public sealed partial class OcaMediaCoding
		: ISerializable
		, IEquatable<OcaMediaCoding>
	{
		// This machinery is used internally by class. Do not modify any names.
		// ReSharper disable once InconsistentNaming
		[SecurityCritical]
		unsafe private global::OcaMediaCoding* m_native;

		public unsafe OcaMediaCoding(OcaMediaCoding source) // Copy Constructor
		{
			// This machinery is used internally by class. Do not modify any names.
			m_native = null;
			// Checked before allocating, so a null source leaks no native memory.
			if (null == source)
				throw new ArgumentNullException("source");

			// Native storage is allocated here and owned by this instance until the finalizer
			// frees it in DestroyNative.
			global::OcaMediaCoding* new_native = (global::OcaMediaCoding*)OcaObject.Allocate(sizeof(global::OcaMediaCoding));
			try
			{
				// If allocation returned null, m_native stays null and no constructor runs; later
				// accessors then pass null to native code.
				m_native = (new_native != null)
				? OcaMediaCoding_Copy(new_native, (global::OcaMediaCoding*)source.m_native) // Call native constructor.
				: null;
			}
			catch
			{
				// A throwing native copy would otherwise leave the raw block unreferenced, so it
				// is released before rethrowing.
				OcaObject.Free(new_native, sizeof(global::OcaMediaCoding));

				throw;
			}

			// Keeps source reachable until the native copy has finished reading its native object.
			GC.KeepAlive(source);

			// This GC method solves scoping issues.
			GC.KeepAlive(this);
		}

		public unsafe OcaMediaCoding(OcaString codecParameters, OcaONo clockONo) // Constructor
		{
			// This machinery is used internally by class. Do not modify any names.
			m_native = null;
			if (null == codecParameters)
				throw new ArgumentNullException("codecParameters");

			// Validated before allocation, so rejected arguments never cost a native allocation.
			CheckConstructorArguments(codecParameters, clockONo);

			global::OcaMediaCoding* new_native = (global::OcaMediaCoding*)OcaObject.Allocate(sizeof(global::OcaMediaCoding));
			try
			{
				m_native = (new_native != null)
				? OcaMediaCoding_NewC(new_native, codecParameters.op_Implicit(), (UInt32)clockONo) // Call native constructor.
				: null;
			}
			catch
			{
				OcaObject.Free(new_native, sizeof(global::OcaMediaCoding));

				throw;
			}

			// Keeps codecParameters, whose native pointer was handed to the constructor, alive
			// until after the call.
			GC.KeepAlive(codecParameters);

			// This GC method solves scoping issues.
			GC.KeepAlive(this);
		}

		public unsafe OcaMediaCoding(OcaString codecParameters) // Constructor
		{
			// This machinery is used internally by class. Do not modify any names.
			m_native = null;
			if (null == codecParameters)
				throw new ArgumentNullException("codecParameters");

			// Only the parameter string is checked here; no clock is involved in this overload.
			CheckConstructorArguments(codecParameters);

			global::OcaMediaCoding* new_native = (global::OcaMediaCoding*)OcaObject.Allocate(sizeof(global::OcaMediaCoding));
			try
			{
				m_native = (new_native != null)
				? OcaMediaCoding_NewD(new_native, codecParameters.op_Implicit()) // Call native constructor.
				: null;
			}
			catch
			{
				OcaObject.Free(new_native, sizeof(global::OcaMediaCoding));

				throw;
			}

			GC.KeepAlive(codecParameters);

			// This GC method solves scoping issues.
			GC.KeepAlive(this);
		}

		public unsafe OcaMediaCoding(OcaMediaCodingSchemeID codingSchemeID, OcaONo clockONo) // Constructor
		{
			// This machinery is used internally by class. Do not modify any names.
			m_native = null;
			// Rejects scheme 0 and an invalid clock before any native memory is taken.
			CheckConstructorArguments(codingSchemeID, clockONo);

			global::OcaMediaCoding* new_native = (global::OcaMediaCoding*)OcaObject.Allocate(sizeof(global::OcaMediaCoding));
			try
			{
				m_native = (new_native != null)
				? OcaMediaCoding_NewE(new_native, (UInt16)codingSchemeID, (UInt32)clockONo) // Call native constructor.
				: null;
			}
			catch
			{
				OcaObject.Free(new_native, sizeof(global::OcaMediaCoding));

				throw;
			}

			GC.KeepAlive(this);
		}

		/// <summary>
		/// Sole release point for the native object; the class has no Dispose, so freeing waits for
		/// collection.
		/// </summary>
		~OcaMediaCoding()
		{
			DestroyNative();
		}

		/// <summary>
		/// Identifies the coding scheme.
		/// </summary>
		public unsafe OcaMediaCodingSchemeID CodingSchemeID
		{
			// This machinery is used internally by class. Do not modify any names.
			// ReSharper disable once ConvertPropertyToExpressionBody
			get
			{
				// Read from the native object; the KeepAlive below stops finalization from freeing
				// it during the call.
				UInt16 into = OcaMediaCoding_get_CodingSchemeID(m_native);
				OcaMediaCodingSchemeID sReturn = (OcaMediaCodingSchemeID)into;

				// This GC method solves scoping issues.
				GC.KeepAlive(this);

				return sReturn;
			}
		}

		/// <summary>
		/// Parameters describing major quality of a codec. Usage is specific to the coding scheme.
		/// </summary>
		public unsafe OcaString CodecParameters
		{
			// This machinery is used internally by class. Do not modify any names.
			// ReSharper disable once ConvertPropertyToExpressionBody
			get
			{
                OcaString sReturn = (OcaString)OcaMediaCoding_get_CodecParameters(m_native);
                // This GC method solves scoping issues.
                GC.KeepAlive(this);

				return sReturn;
			}
		}

		/// <summary>
		/// If the coding scheme requires synchronization, ONo of the OcaClockManager being its clock; otherwise invalid.
		/// </summary>
		public unsafe OcaONo ClockONo
		{
			// This machinery is used internally by class. Do not modify any names.
			// ReSharper disable once ConvertPropertyToExpressionBody
			get
			{
				OcaONo sReturn = (OcaONo)OcaMediaCoding_get_ClockONo(m_native);
				// This GC method solves scoping issues.
				GC.KeepAlive(this);

				return sReturn;
			}
		}

		/// <summary>
		/// Any object that is not an OcaMediaCoding, including null, becomes null here and so
		/// compares unequal.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override Boolean Equals(object obj)
		{
			// This machinery is used internally by class. Do not modify any names.
			OcaMediaCoding rhs = obj as OcaMediaCoding;

			return Equals(rhs);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean Equals(OcaMediaCoding other)
		{
			// This machinery is used internally by class. Do not modify any names.
			Boolean bReturn = (null != (object)other);
			// Null is never equal to an instance; the reference check avoids calling the
			// overloaded == with null.
			if (bReturn == true)
				bReturn = (this == other);

			return bReturn;
		}

		public sealed override int GetHashCode()
		{
			int iReturn;
			OcaMediaCodingSchemeID codingSchemeID = CodingSchemeID;
			OcaONo clockONo = ClockONo;
			// Mixes the same three fields the native equality compares, so equal codings hash
			// equally.
			iReturn = CodecParameters.GetHashCode() ^ clockONo.GetHashCode();
			iReturn = codingSchemeID.GetHashCode() ^ iReturn;

			// This GC method solves scoping issues.
			GC.KeepAlive(this);

			return iReturn;
		}

		[SecurityCritical]
		public unsafe void GetObjectData(SerializationInfo info, StreamingContext context) // ISerializable
		{
			if (null == info)
				throw new ArgumentNullException("info");

			using (SerializationWriter sw = new SerializationWriter())
			{
				// The whole object is encoded by native code into one byte buffer stored under the
				// single key "byteStream".
				OcaMediaCoding_Encode(m_native, SerializationWriter.Destination, sw.Writer);
				info.AddValue("byteStream", sw.GetBuffer());
			}

			// This GC method solves scoping issues.
			GC.KeepAlive(this);
		}

		[System.Runtime.CompilerServices.SpecialName]
		// This machinery is used internally by class. Do not modify any names.
		internal unsafe global::OcaMediaCoding* op_Implicit()
		{
			// Hands out the raw pointer without transferring ownership; it stays valid only while
			// this instance is alive.
			return m_native;
		}

		public static unsafe explicit operator OcaMediaCoding(void* value)
		{
			// This machinery is used internally by class. Do not modify any names.
			return new OcaMediaCoding((global::OcaMediaCoding*)value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe Boolean operator ==(OcaMediaCoding lhs, OcaMediaCoding rhs)
		{
			Boolean bReturn = (false);
			// Two nulls are equal, one null is unequal, and only two live instances reach native
			// comparison.
			if (null != (object)lhs)
			{
				if (null != (object)rhs)
					bReturn = OcaMediaCoding_op_bool_equal(lhs.m_native, rhs.m_native);
				else
                    bReturn = false;
			}
            else
            {
				if (null != (object)rhs)
                    bReturn = false;
				else
                    bReturn = true;
			}

			// This GC method solves scoping issues.
			GC.KeepAlive(lhs);
			// Both operands must stay alive until the native comparison has used their pointers.
			GC.KeepAlive(rhs);

			return bReturn;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean operator !=(OcaMediaCoding lhs, OcaMediaCoding rhs)
		{
            return (!(lhs == rhs));
        }

        private unsafe void DestroyNative()
        {
            // Read into a local so the pointer is cleared after freeing and a repeated call frees
            // nothing twice.
            global::OcaMediaCoding* native = this.m_native;
            if (native != null)
            {
                OcaMediaCoding_Destruct(native); // Call native destructor.
                OcaObject.Free(native, sizeof(global::OcaMediaCoding));
            }

            this.m_native = null;
        }

		private static void CheckConstructorArguments(OcaString codecParameters, OcaONo clockONo)
		{
			// Whitespace-only text is rejected as well as empty text.
			if (String.IsNullOrWhiteSpace(codecParameters.Value))
			{
				const string message = "Codec parameters should be a non-empty string";
				throw new ArgumentException(message, nameof(codecParameters));
			}

			if (OcaONo.Invalid == clockONo)
			{
				const string message = "Clock should be a valid clock";
				throw new ArgumentOutOfRangeException(nameof(clockONo), message);
			}
		}

		private static void CheckConstructorArguments(OcaString codecParameters)
		{
			if (String.IsNullOrWhiteSpace(codecParameters.Value))
			{
				const string message = "Codec parameters should be a non-empty string";
				throw new ArgumentException(message, nameof(codecParameters));
			}
		}

		private static void CheckConstructorArguments(OcaMediaCodingSchemeID codingSchemeID, OcaONo clockONo)
		{
			// The ID is unsigned, so this test only rejects 0.
			if (0 >= (UInt16)codingSchemeID)
			{
				const string message = "Coding scheme ID should be larger than 0";
				throw new ArgumentOutOfRangeException(nameof(codingSchemeID), message);
			}

			if (OcaONo.Invalid == clockONo)
			{
				const string message = "Clock should be a valid clock";
				throw new ArgumentOutOfRangeException(nameof(clockONo), message);
			}
		}
	}
}
