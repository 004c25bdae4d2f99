/*
 * Adds MediatR requests to a list only when they carry data. IsInformed reads every public
 * property by reflection and accepts the request once any value passes NotDefault.
 */
using MediatR;
using System.Linq;
using System.Collections.Generic;
using DRADANOR.LibDomain.Extensions;


namespace DRADANOR.LibDomain.Consumers
{
	public static class CommandBaseExtensions
	{
		public static void AddCommand(this List<IBaseRequest> commands, IBaseRequest command)
		{
			if (command.IsInformed())

				commands.Add(command);
		}

		public static void AddCommandEquals(this List<IBaseRequest> commands, IBaseRequest command)
		{
			if (!command.IsInformed()) return;

			// This uses the request's own Equals, so without an override only the same instance
			// counts as a duplicate.
			if (commands.Any(x => x.Equals(command)) == false)
				commands.Add(command);
		}

		/// <summary>
		/// A null request, or one whose properties all fail NotDefault or that has no public
		/// properties, counts as empty and is never added.
		/// </summary>
		public static bool IsInformed(this IBaseRequest command)
		{
			if (command == null) return false;

			var properties = command.GetType().GetProperties();

			foreach (var property in properties)
			{
				var value = property.GetValue(command);

				if (value.NotDefault()) return true;
			}

			return false;
		}
	}
}
