/*
 * Marks a property with the RemoteXamlContent value given to its constructor and exposes it
 * read-only.
 */
using System;

namespace LORVINOR.Core
{
	[AttributeUsage(AttributeTargets.Property)]
	public class RemoteXamlConfigAttribute : Attribute
	{
		public RemoteXamlContent RemoteXamlContent { get; private set; }

		public RemoteXamlConfigAttribute(RemoteXamlContent content)
		{
			RemoteXamlContent = content;
		}
	}
}
