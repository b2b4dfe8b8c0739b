/*
 * Mutable list of OcaONo values with value equality: two paths are equal when they hold the same
 * numbers in the same order, and a native path pointer can be turned into a new managed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Framework;

[Serializable]
[DefaultMember("Item")]
public sealed partial class OcaONoPath : List<OcaONo>, ISerializable
{
	public OcaONoPath(IEnumerable<OcaONo> collection)
		: base(collection)
	{
	}

	public OcaONoPath()
	{
	}

	/// <summary>
	/// Builds a new list from the converter's output for the native pointer.
	/// </summary>
	public static unsafe explicit operator OcaONoPath(void* value)
	{
		return new OcaONoPath(ONoPathConverter.ConvertNativeToManaged((NativeONoPath*)value));
	}

	public sealed override bool Equals(object obj)
	{
		OcaONoPath other = obj as OcaONoPath;
		int num;
		if (null == other)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		bool flag2 = (byte)num != 0;
		if (flag2)
		{
			flag2 = this.SequenceEqual(other);
		}
		return flag2;
	}

	/// <summary>
	/// Count XORed with each element's hash; because XOR ignores order, paths {3, 7} and {7, 3}
	/// hash alike but are not Equal.
	/// </summary>
	public sealed override int GetHashCode()
	{
		int num = Count;
		using Enumerator enumerator = GetEnumerator();
		if (enumerator.MoveNext())
		{
			do
			{
				OcaONo current = enumerator.Current;
				num ^= current.GetHashCode();
			}
			while (enumerator.MoveNext());
		}
		return num;
	}
}
