namespace SocketClient
{
    /// <summary>
    /// Callback signature for keypad events; handlers receive the raw sender and a KeypadEvent
    /// describing the key.
    /// </summary>
    public delegate void KeyEventHandler(object sender, KeypadEvent e); // 키이벤트 델리게이트 정의
}
