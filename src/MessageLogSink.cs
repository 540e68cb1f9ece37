namespace BelneLia.Components.Utilities {
    using System;
    using System.Runtime.InteropServices;
  
    /// <summary>
    /// Provides a method of throwing messages into the void.
    /// </summary>
    /// <remarks><para>
    ///   Operations which are interested in sending messages to the message 
    /// log about status, warnings or errors can take an optional argument or
    /// zero. If the null object is given then no messages are recorded. This
    /// is useful when the object performing the operation doesn't have a
    /// message log to report to (a UFO model for example) or the caller of
    /// the method is not interested in the messages.
    ///   MessageLogSink will eat any message or set of messages that are
    /// thrown at it in the best tradition of a sinkhole.
    ///  </para></remarks>
    [GuidAttribute("83977B4F-1334-416c-9744-9A9011DE0058")]
    public class MessageLogSink: IMessageLog {
      /// <summary>
      /// One counter per message kind, indexed by the MessageLogType value; Begin through Fatal are
      /// 0 to 5, so Clear (6) has no slot.
      /// </summary>
      private int[] messageCount = new int[6];
            
      /// <summary>
      /// Create a new instance of MessageLogSink.
      /// </summary>
      public MessageLogSink() {
        // The array starts zeroed already; this keeps construction and Clear on the same path.
        Clear();
      }
      
      /// <summary>
      /// Create a message in the message log with the given type and
      /// message. The message itself is thrown away; only its type is counted.
      /// </summary>
      /// <param name="messageType">Type of the message.</param>
      /// <param name="message">The message.</param>
      public void Add(MessageLogType messageType, string message) {
        // Clear is a command, not a message: it resets the counts and counts nothing.
        if (messageType == MessageLogType.Clear) {
          Clear();
          return;
        }
        messageCount[(int)messageType]++;
      }

      /// <summary>
      /// Create a message in the message log of type Begin with the given title.
     /// </summary>
      /// <param name="title">The message to be associated with the message type.</param>
      public void Begin(string title) {
        Add(MessageLogType.Begin, title);
      }

      /// <summary>
      /// Create a message in the message log of type End.
      /// </summary>
      public void End() {
        Add(MessageLogType.End, null);
      }
      
      /// <summary>
      /// Retrieves the count of the number of messages for the message type given
      /// by the argument.
      /// </summary>
      /// <param name="type">Type of message to count for.</param>
      /// <returns>Number of messages for the given type.</returns>
      public int GetCount(MessageLogType type) {
        // Passing MessageLogType.Clear indexes past the six counters and throws
        // IndexOutOfRangeException.
        return messageCount[(int)type];
      }
      
      /// <summary>
      /// Retrieves the count of the number of messages of all message types.
      /// </summary>
      /// <returns>Number of messages of all message types.</returns>
      public int GetCount() {
        // Sums every kind, so Begin and End markers count as messages alongside notes, warnings
        // and errors.
        int count = 0;
        for (int i = 0; i < messageCount.Length; i++) {
          count += messageCount[i];
        }
        return count;
      }

      /// <summary>
      /// Clear the set of message associated with this object.
      /// </summary>
      public void Clear() {
        for (int i = 0; i < messageCount.Length; i++) {
          messageCount[i] = 0;
        }
      }
    }
}
