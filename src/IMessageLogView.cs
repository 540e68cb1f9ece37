namespace BelneLia.Components.Utilities {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Enhanced operations provide this capability. 
    /// </summary>
    /// <remarks><para>
    /// IMessageLogView can be passed to methods of simple renderers that would yield
    /// formatted (like indented or HTML) output.
    /// </para></remarks>
    [GuidAttribute("9272B52E-D123-4400-AC89-21DB4A9BF11F")]
    public interface IMessageLogView: IMessageLog {

      /// <summary>
      /// Retrieves the messages of a given message type from the message log.
      /// </summary>
      /// <param name="messageType">The type of Message to retrieve.</param>
      /// <param name="position">Position in the log to attempt retrieval.</param>
      /// <returns>The message in the message log at the given type and position.
      /// If there is no message then NULL is returned.</returns>
      string GetMessage(MessageLogType messageType, int position);
      /// <summary>
      /// Retrieves the messages of a given message type from the message log.
      /// </summary>
      /// <param name="position">Position in the log to attempt retrieval.</param>
      /// <param name="message">The message at the given position.</param>
      /// <param name="type">The type of the message at the given position.</param>
      void GetMessage(int position, out string message, out MessageLogType type);
    }
}
