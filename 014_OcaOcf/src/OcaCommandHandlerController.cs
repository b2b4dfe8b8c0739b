/*
 * Specializes the command handler for the controller side, reusing all event and thread handling
 * of OcaCommandHandler by casting its native pointer to the base type. Its obsolete Instance
 * property throws InvalidOperationException when no director is registered. It returns null when
 * that director's CommandHandler is not a controller.
 */
namespace Oca.Ocf
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.Versioning;
	using System.Security;
	using System.Security.Permissions;

	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;


	public sealed partial class OcaCommandHandlerController : OcaCommandHandler, IOcaCommandHandlerController
	{
		[Obsolete("Use the OcaDirector to retrieve the command handler controller instance")]
		public static OcaCommandHandlerController Instance 
		{ 
			get 
			{
				var director = DirectorInstance.Director;
				if (null == director)
					throw new InvalidOperationException("An instance should first be created via an OcaDirector");
				
				var controller = director.CommandHandler as OcaCommandHandlerController;
				
				return controller; 
			} 
		}
		
		
		internal unsafe OcaCommandHandlerController(global::OcaCommandHandlerController* native)
			: base((global::OcaCommandHandler*)native)
		{ 
			
		}
	};
}
