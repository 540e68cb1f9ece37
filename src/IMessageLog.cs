namespace BelneLia.Components.Utilities {
    using System;
    using System.Runtime.InteropServices;
  
    /// <summary>
    /// Receives status, warning and error messages.
    /// </summary>
    [GuidAttribute("67923117-CE7D-4ed1-BA6E-1CA689E23FBB")]
    public interface IMessageLog {
      /// <summary>
      /// Create a message in the message log with the given type and
      /// message.
      /// </summary>
      /// <param name="messageType">Type of the message.</param>
      /// <param name="message">The message.</param>
      void Add(MessageLogType messageType, string message);
      /// <summary>
      /// Create a message in the message log of type Begin with the given title.
      /// </summary>
      /// <param name="title">The message to be associated with the message type.</param>
      void Begin(string title);
      /// <summary>
      /// Create a message in the message log of type End.
      /// </summary>
      void End();
      /// <summary>
      /// Retrieves the count of the number of messages for the message type given
      /// by the argument.
      /// </summary>
      /// <param name="type">Type of message to count for.</param>
      /// <returns>Number of messages for the given type.</returns>
      int GetCount(MessageLogType type);
      /// <summary>
      /// Retrieves the count of the number of messages of all message types.
      /// </summary>
      /// <returns>Number of messages of all message types.</returns>
      int GetCount();
      /// <summary>
      /// Clear the message log.
      /// </summary>
      void Clear();
    }
}
