using System;

namespace SocketClient
{
    /// <summary>
    /// Describes the key of a keypad event.
    /// </summary>
    public class KeypadEvent : EventArgs
    {
        public KeypadEvent(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
