using UnityEngine;

namespace MoreMountains.Tools
{
	/// <summary>
	/// Shows a message beside a field in the Inspector.
	/// </summary>
	public class InformationAttribute : PropertyAttribute
	{
		public enum InformationType { Info }

		public string Message;
		public InformationType Type;
		public bool MessageAfterProperty;

		public InformationAttribute(string message, InformationType type, bool messageAfterProperty)
		{
			Message = message;
			Type = type;
			MessageAfterProperty = messageAfterProperty;
		}
	}
}
