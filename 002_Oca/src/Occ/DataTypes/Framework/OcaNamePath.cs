/*
 * Mutable list of OcaString segments with value equality: two paths are equal when they hold the
 * same elements in the same order, and a native path pointer can be turned into a new managed
 * list.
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
public sealed partial class OcaNamePath : List<OcaString>, ISerializable
{
	public OcaNamePath(IEnumerable<OcaString> collection)
		: base(collection)
	{
	}

	public OcaNamePath()
	{
	}

	/// <summary>
	/// Builds a new list from the converter's output for the native pointer.
	/// </summary>
	public static unsafe explicit operator OcaNamePath(void* value)
	{
		return new OcaNamePath(NamePathConverter.ConvertNativeToManaged((NativeNamePath*)value));
	}

	public sealed override bool Equals(object obj)
	{
		OcaNamePath other = obj as OcaNamePath;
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
	/// Count XORed with each element's hash; XOR ignores order, so {a, b} and {b, a} hash alike
	/// even though Equals tells them apart.
	/// </summary>
	public sealed override int GetHashCode()
	{
		int num = Count;
		using Enumerator enumerator = GetEnumerator();
		if (enumerator.MoveNext())
		{
			do
			{
				OcaString current = enumerator.Current;
				num ^= current.GetHashCode();
			}
			while (enumerator.MoveNext());
		}
		return num;
	}
}
