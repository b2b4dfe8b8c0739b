/*
 * Declares an abstract audio layer over the device builder whose constructor only casts and
 * forwards its native pointer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
namespace Oca.Ocf
{
	public abstract class OcaAudioDeviceBuilder : OcaDeviceBuilder
	{
	    
        private protected unsafe OcaAudioDeviceBuilder(global::OcaAudioDeviceBuilder* native)
		    : base((global::OcaDeviceBuilder*)native)
		{  
		}
	}

}
