namespace BelneLia.Components.Utilities {
    using System.Runtime.InteropServices;

    /// <summary>
    /// In a message log message are added in the form of a type and the
    /// message. This enumeration defines the allowable types for messages
    /// in the message log.
    /// </summary>
    [GuidAttribute("CBF81CA2-7C4D-4f98-B909-22A43B415D75")]
    public enum MessageLogType {
     /// <summary>
     /// This MUST be zero to map to event kMsgBegin.
     /// </summary>
     Begin = 0,
     /// <summary>
     /// This MUST be one to map to event kMsgEnd.
     /// </summary>
     End,
     /// <summary>
     /// This MUST be two to map to event kMsgNote.
     /// </summary>
     Note,
     /// <summary>
     /// This MUST be three to map to event kMsgWarning.
     /// </summary>
     Warning,
     /// <summary>
     /// This MUST be four to map to event kMsgError.
     /// </summary>
     Error,
     /// <summary>
     /// This MUST be five to map to event kMsgFatal.
     /// </summary>
     Fatal,
     
     /// <summary>
     /// Not really a "log message type", this message type can be used to clear
     /// the message log implementation.
     /// <seealso cref="IMessageLog.Clear">IMessageLog.Clear()</seealso>
     /// </summary>
     Clear
    }
}
