/*
 * Builds a one-level message log, prints it through the plain-text and HTML renderers, then sends
 * a similar sequence to a sink and prints the sink's total and per-type counts.
 */
namespace BelneLia.Components.Utilities.Example {
    using System;
    using BelneLia.Components.Utilities;

    /// <summary>
    /// Records a small nested log, prints it as text and HTML, then counts messages in a sink.
    /// </summary>
    public class Program {
      public static void Main() {
        MessageLogSimpleCollector log = new MessageLogSimpleCollector();
        log.Begin("Loading model");
        log.Add(MessageLogType.Note, "Reading parts");
        log.Add(MessageLogType.Note, "Reading joints");
        log.Add(MessageLogType.Warning, "Joint 3 has no limits");
        log.Add(MessageLogType.Error, "Part <wheel> not found");
        log.End();

        Console.WriteLine("Text:");
        Console.WriteLine(MessageLogSimpleRenderer.RenderAsText(log));
        Console.WriteLine();
        Console.WriteLine("HTML:");
        // Write instead of WriteLine, because the renderer tests expect the HTML output to already
        // end with a line break.
        Console.Write(MessageLogSimpleRenderer.RenderAsHTML(log));
        Console.WriteLine();

        MessageLogSink sink = new MessageLogSink();
        sink.Begin("Ignored");
        sink.Add(MessageLogType.Note, "Ignored note");
        sink.Add(MessageLogType.Warning, "Ignored warning");
        sink.End();
        // The sink tests show that Begin and End are counted as messages, so the total here
        // includes them along with the note and warning, and the error count stays zero.
        Console.WriteLine("Sink: {0} messages, {1} note(s), {2} warning(s), {3} error(s)",
          sink.GetCount(), sink.GetCount(MessageLogType.Note),
          sink.GetCount(MessageLogType.Warning), sink.GetCount(MessageLogType.Error));
      }
    }
}
