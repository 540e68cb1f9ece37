/*
 * Stores each log message as one string whose first character encodes its type, and turns any
 * IMessageLogView into indented text or nested HTML lists by reading it back through the count and
 * the positional GetMessage. Begin and End messages bracket nested sections. The text renderer
 * shows them as two-space indentation steps, and the HTML renderer shows them as nested ul
 * elements, closing any left open at the end. The Clear type is treated as a command and is never
 * stored.
 */
namespace BelneLia.Components.Utilities {
    using System;
    using System.Text;
    using System.Collections.Specialized;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Implements an extremely simple collection objects for log messages
    /// with support for nesting (like different log levels).
    /// </summary>
    [GuidAttribute("8B6B67AD-2A2F-4751-89C5-23858E1F89CA")]
    public class MessageLogSimpleCollector: IMessageLogView {
      /// <summary>
      /// Each entry is the type character from TypeToChar followed by the message text; a null
      /// message, as End adds, leaves just the character, so Substring(1) later yields an empty
      /// string.
      /// </summary>
      private StringCollection /*of (char+String)*/ list;
      
      /// <summary>
      /// Any type not listed, including Clear or a cast integer outside the enumeration, maps to
      /// '?'.
      /// </summary>
      private char TypeToChar(MessageLogType type) {
        switch (type) {
          case MessageLogType.Begin: return '[';
          case MessageLogType.End:   return ']';
          case MessageLogType.Note:  return 'N';
          case MessageLogType.Warning:  return 'W';
          case MessageLogType.Error: return 'E';
          case MessageLogType.Fatal: return 'F';
          default: return '?';
        }
      }
      /// <summary>
      /// Inverse of TypeToChar, except that an unrecognised character such as '?' reads back as
      /// Fatal.
      /// </summary>
      private MessageLogType CharToType(char type) {
        switch (type) {
          case '[': return MessageLogType.Begin;
          case ']': return MessageLogType.End;
          case 'N': return MessageLogType.Note;
          case 'W': return MessageLogType.Warning;
          case 'E': return MessageLogType.Error;
          case 'F': return MessageLogType.Fatal;
          default:  return MessageLogType.Fatal;
        }
      }

      public MessageLogSimpleCollector() {        
        list = new StringCollection();        
      }

      public void Begin(string Title) {
        Add(MessageLogType.Begin, Title);
      }

      public void End() {
        Add(MessageLogType.End, null);
      }
      
      public void Add(MessageLogType messageType, string message) {
        if (messageType == MessageLogType.Clear)
        {
          Clear();
          return;
        }
        // For example, Add(Warning, "disk low") stores "Wdisk low".
        list.Add(TypeToChar(messageType) + message);
      }
      
      public int GetCount(MessageLogType type) {
        int count = 0;
        char filterChar = TypeToChar(type);
        foreach (string message in list) {
          // Every stored entry holds at least its type character, so index 0 always exists.
          if (message[0] == filterChar) count++;
        }
        return count;
      }
      
      public int GetCount() {
        return list.Count;
      }

      public string GetMessage(MessageLogType messageType, int position) {
        char filterChar = TypeToChar(messageType);
        
        foreach (string message in list) {
          // The position counts down only on entries of the requested type, so position 1 with
          // Error returns the second Error's text; a position past the last match falls through to
          // null.
          if (message[0] == filterChar) if (position-- == 0) return message.Substring(1);              
        }
        return null;
      }
      public void GetMessage(int position, out string message, out MessageLogType type) {
        // Unlike the filtered overload, this indexes all entries directly, so the position must
        // lie between 0 and GetCount()-1 or StringCollection throws ArgumentOutOfRangeException.
        string messageText = list[position];
        message = messageText.Substring(1);
        type = CharToType(messageText[0]);
      }

      public void Clear() {
        list.Clear();
      }
    }
    
    /// <summary>
    /// Simple class to convert contents of any object implementing IMessageLogView
    /// into human-readable forms (IE: Simple String, String[] or HTML...).
    /// </summary>
    public class MessageLogSimpleRenderer {
      /// <summary>
      /// Render message as one big string constructed by appending strings together. 
      /// </summary>
      public static string RenderAsText(IMessageLogView log) {
        StringCollection messageStrings = RenderAsStrings(log);
        StringBuilder result = new StringBuilder();
         
        // Every message gets a leading CRLF, and the first two characters are removed afterwards,
        // so lines are separated without a leading break; an empty log stays an empty string.
        foreach (string message in messageStrings) result.Append("\r\n" +message) ;
        if (result.Length > 1) result.Remove(0,2);
        return result.ToString();
      }
      /// <summary>
      /// Render message as list of strings.
      /// </summary>
      public static StringCollection RenderAsStrings(IMessageLogView log) {
        StringCollection result = new StringCollection();
        int nummessage = log.GetCount();
        string message;
        MessageLogType messageType;
        int level = 0;
        // A Begin title is written at the current level, and only afterwards does the level grow
        // by two, so its children sit under it; End lowers it by two and prints nothing. For
        // example, Begin "Load", Error "x", End gives "Load" and "  Error: x".
        for (int j = 0; j < nummessage; j++) {
          int levelChange = 0;
          log.GetMessage(j, out message, out messageType);
          switch  (messageType) {
            case MessageLogType.Begin : { levelChange = 2; } break;
            case MessageLogType.End : { levelChange = -2; message = null; } break;
            case MessageLogType.Warning : { message = "Warning: "+message; } break;
            case MessageLogType.Error : { message = "Error: "+message; } break;
            case MessageLogType.Fatal : { message = "Fatal error: "+message; } break;
            case MessageLogType.Note : break;
            // Any other type produces no line but keeps the current level.
            default : message = null; break;
          } // switch (messageType)
          if (message != null) {
            if (level > 0) result.Add(new string(' ',level) + message); else result.Add(message);
          }
          level += levelChange;
        } // for (int j = 0; j < nummessage; j++)
        return result;
      }

      /// <summary>
      /// Renders message log as single HTML document.
      /// The document is using very simple markup because
      /// each message is in its own bullet element and styles are
      /// rendered as overriden attributes. 
      /// Bullets represents levels, errors and warnings are colorized.
      /// </summary>
      public static string RenderAsHTML(IMessageLogView log) {
        StringBuilder result = new StringBuilder();
        StringBuilder escapedMessage;
        int level = 0;
        int nummessage = log.GetCount();
        
        result.Append("<ul>\r\n");
        {
		  
          string message;
          MessageLogType messageType;
          for (int j = 0; j < nummessage; j++) {
            log.GetMessage(j, out message, out messageType);
            escapedMessage = new StringBuilder(message);
            // Ampersands are escaped first so the entities added by the later replacements are not
            // escaped a second time.
            escapedMessage.Replace("&", "&amp;");
            escapedMessage.Replace("<", "&lt;");
            escapedMessage.Replace(">", "&gt;");
            escapedMessage.Replace("\"", "&quot;");
            switch  (messageType) {
              // The nested ul opened here stays open until the matching End.
              case MessageLogType.Begin : 
                { result.AppendFormat("<li>{0}\r\n<ul>", escapedMessage.ToString()); 
                  level++; } 
                break;
              // An End with no open Begin is ignored, so a stray End cannot close the outer list.
              case MessageLogType.End : if (level > 0) {level--; result.Append("</ul></li>\r\n");} break;
              case MessageLogType.Note : { result.AppendFormat("<li>{0}</li>\r\n", escapedMessage.ToString()); } break;
              case MessageLogType.Warning : { result.AppendFormat("<li><font color=\"blue\">{0}</font></li>\r\n", escapedMessage.ToString()); } break;
              case MessageLogType.Error : { result.AppendFormat("<li><font color=\"red\">{0}</font></li>\r\n", escapedMessage.ToString()); } break;
              case MessageLogType.Fatal : { result.AppendFormat("<li><font color=\"red\"><b>{0}</b></font></li>\r\n", escapedMessage.ToString()); } break;
            } // switch (messageType)
          } // for (int j = 0; j < nummessage; j++)
        }

        // Begins that never got an End are closed here so the markup nests properly.
        while (level > 0) { result.Append("</ul></li>\r\n"); level--;}
        
        return result.ToString() + "</ul>\r\n";
      }      
    }
}
