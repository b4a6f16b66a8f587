/*
 * An exception type with an optional message; it adds no fields or behaviour.
 */
using System;
namespace XENAX_Ethernet_Installer
{
    [Serializable]
    public class WrongCommandException :
        Exception
    {
        public WrongCommandException() { }

        public WrongCommandException(string message) : base(message) { }
    }
}
