/*
 * Carries one external message as a string, int or float. Each constructor records the type it
 * received in dataType and fills the other representations from it where it can. DispatchToAll
 * sends the event through EventDispatcher to this class's static listener list.
 */
using System.Collections.Generic;

namespace GameFlow {

public sealed class ExternalMessageEvent : GFEvent {
    private static List<IEventListener> _listeners = new List<IEventListener>();
    private        DataType             _dataType;
    private        string               _stringMessage;
    private        int                  _intMessage;
    private        float                _floatMessage;

    /// <summary>
    /// No parsing happens here, so a message such as "12" leaves intMessage and floatMessage at 0.
    /// </summary>
    public ExternalMessageEvent(string stringMessage) {
        _stringMessage = stringMessage;
        _dataType      = DataType.String;
    }

    public ExternalMessageEvent(int intMessage) {
        _intMessage    = intMessage;
        // Example: 42 gives the string "42" and the float 42.
        _stringMessage = "" + intMessage;
        _floatMessage  = intMessage;
        _dataType      = DataType.Integer;
    }

    public ExternalMessageEvent(float floatMessage) {
        _floatMessage  = floatMessage;
        _stringMessage = "" + floatMessage;
        // The cast truncates toward zero, so 2.7f gives 2 and -2.7f gives -2; the string form
        // follows the current culture's number formatting, which can use a comma as the decimal
        // separator.
        _intMessage    = (int) floatMessage;
        _dataType      = DataType.Float;
    }

    public DataType dataType {
        get {return _dataType;}
    }

    public string stringMessage {
        get {return _stringMessage;}
    }

    public int intMessage {
        get {return _intMessage;}
    }

    public float floatMessage {
        get {return _floatMessage;}
    }

    public override void DispatchToAll() {
        EventDispatcher.DispatchEvent(this, _listeners);
    }

    public static void AddListener(IEventListener listener) {
        _listeners.AddOnlyOnce(listener);
    }

    public static void RemoveListener(IEventListener listener) {
        _listeners.Remove(listener);
    }
} // class ExternalMessageEvent

} // namespace GameFlow
