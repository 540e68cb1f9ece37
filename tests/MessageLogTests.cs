/*
 * xUnit tests that pin down how the message-log collector, its text and HTML renderers, and the
 * counting sink behave. Each test builds a fresh log through Begin, Add and End. It then checks
 * counts, reads entries back by type or by position, or compares the exact rendered string,
 * including nesting, escaping and CRLF line breaks.
 */
namespace BelneLia.Components.Utilities.Tests {
    using System;
    using BelneLia.Components.Utilities;
    using Xunit;

    public class MessageLogSimpleCollectorTests {
      [Fact]
      public void RecordsNestedLogAndClearEmptiesIt() {
        MessageLogSimpleCollector log = new MessageLogSimpleCollector();
        log.Begin("Load");
        log.Add(MessageLogType.Note, "part");
        log.End();
        // Begin, the note and End each count as one entry, so the total is 3.
        Assert.Equal(3, log.GetCount());

        // Adding a Clear-type message empties the log instead of being stored.
        log.Add(MessageLogType.Clear, "ignored");
        Assert.Equal(0, log.GetCount());

        log.Add(MessageLogType.Note, "again");
        log.Clear();
        Assert.Equal(0, log.GetCount());
      }

      [Fact]
      public void ReadsBackByTypeAndByPosition() {
        MessageLogSimpleCollector log = new MessageLogSimpleCollector();
        MessageLogType[] types = { MessageLogType.Begin, MessageLogType.Note, MessageLogType.Warning,
          MessageLogType.Note, MessageLogType.Error, MessageLogType.Fatal, MessageLogType.End };
        // The loop stops one short so that the last type is recorded through End(), which the
        // check below shows stores an empty message.
        for (int i = 0; i < types.Length - 1; i++) log.Add(types[i], "m" + i);
        log.End();

        Assert.Equal(7, log.GetCount());
        Assert.Equal(2, log.GetCount(MessageLogType.Note));
        // The index counts only entries of that type, from zero, so index 1 of Note is the second
        // note, "m3".
        Assert.Equal("m3", log.GetMessage(MessageLogType.Note, 1));
        // A per-type index past the last match returns null instead of throwing.
        Assert.Null(log.GetMessage(MessageLogType.Note, 2));

        for (int i = 0; i < types.Length; i++) {
          log.GetMessage(i, out string message, out MessageLogType type);
          Assert.Equal(types[i], type);
          Assert.Equal(i == types.Length - 1 ? "" : "m" + i, message);
        }
        // An overall position equal to the count throws, unlike the per-type lookup.
        Assert.Throws<ArgumentOutOfRangeException>(() => log.GetMessage(7, out _, out _));
      }
    }

    public class MessageLogSimpleRendererTests {
      private static MessageLogSimpleCollector Sample() {
        MessageLogSimpleCollector log = new MessageLogSimpleCollector();
        log.Begin("Load");
        log.Add(MessageLogType.Note, "a & b");
        log.Begin("Inner");
        log.Add(MessageLogType.Warning, "<w>");
        log.End();
        log.Add(MessageLogType.Error, "\"e\"");
        log.End();
        log.Add(MessageLogType.Fatal, "f");
        return log;
      }

      [Fact]
      public void RendersAsIndentedText() {
        // Each nesting level indents by two spaces, and warning, error and fatal entries get a
        // prefix. Lines are joined with CRLF, and no break follows the last one.
        Assert.Equal("Load\r\n  a & b\r\n  Inner\r\n    Warning: <w>\r\n  Error: \"e\"\r\nFatal error: f",
          MessageLogSimpleRenderer.RenderAsText(Sample()));
        Assert.Equal("", MessageLogSimpleRenderer.RenderAsText(new MessageLogSimpleCollector()));
      }

      [Fact]
      public void RendersAsHtml() {
        // Each Begin opens a list item holding a nested list that End closes. Warnings are blue,
        // errors red, and fatal entries red and bold, with all text HTML-escaped.
        Assert.Equal("<ul>\r\n<li>Load\r\n<ul><li>a &amp; b</li>\r\n<li>Inner\r\n<ul>"
          + "<li><font color=\"blue\">&lt;w&gt;</font></li>\r\n</ul></li>\r\n"
          + "<li><font color=\"red\">&quot;e&quot;</font></li>\r\n</ul></li>\r\n"
          + "<li><font color=\"red\"><b>f</b></font></li>\r\n</ul>\r\n",
          MessageLogSimpleRenderer.RenderAsHTML(Sample()));
      }

      [Fact]
      public void HtmlIgnoresStrayEndAndClosesOpenBegin() {
        MessageLogSimpleCollector log = new MessageLogSimpleCollector();
        log.End();
        log.Begin("Open");
        // A stray End adds nothing, and a Begin still open at the end gets its list closed.
        Assert.Equal("<ul>\r\n<li>Open\r\n<ul></ul></li>\r\n</ul>\r\n", MessageLogSimpleRenderer.RenderAsHTML(log));
      }
    }

    public class MessageLogSinkTests {
      [Fact]
      public void CountsMessagesByTypeAndClearResets() {
        MessageLogSink sink = new MessageLogSink();
        sink.Begin("t");
        sink.Add(MessageLogType.Note, "n");
        sink.Add(MessageLogType.Note, "n");
        sink.Add(MessageLogType.Error, "e");
        sink.End();
        Assert.Equal(1, sink.GetCount(MessageLogType.Begin));
        Assert.Equal(2, sink.GetCount(MessageLogType.Note));
        Assert.Equal(1, sink.GetCount(MessageLogType.End));
        // The total of 5 includes Begin and End as well as the notes and the error.
        Assert.Equal(5, sink.GetCount());

        sink.Add(MessageLogType.Clear, "c");
        Assert.Equal(0, sink.GetCount());

        sink.Add(MessageLogType.Warning, "w");
        sink.Clear();
        // Clear() resets the per-type counts as well as the total.
        Assert.Equal(0, sink.GetCount(MessageLogType.Warning));
      }
    }
}
