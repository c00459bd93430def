// Replacement for the engine asset's Information attribute, which only carries an Inspector note.
using UnityEngine;

namespace MoreMountains.Tools
{
    public class InformationAttribute : PropertyAttribute
    {
        public enum InformationType { Error, Info, None, Warning }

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
