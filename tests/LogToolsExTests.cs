/*
 * Checks that LogToolsEx writes one line per call to a file of its own name, records the level in
 * each line, and formats the message only when arguments follow it.
 */
using System;
using System.IO;
using UtilityTool;
using Xunit;

namespace Suite.Tests
{
    public class LogToolsExTests
    {
        [Fact]
        public void WritesFormattedLineOnlyWhenArgumentsAreGiven()
        {
            // A new name per run gives an empty file, so exactly two lines are expected.
            string name = "LogTest" + Guid.NewGuid().ToString("N");
            LogToolsEx.Info2File(name, "IP={0} Port={1}", "127.0.0.11", 8000);
            // With no arguments, {0} is kept as written instead of being formatted.
            LogToolsEx.Error2File(name, "raw {0} text");
            string[] lines = File.ReadAllLines(LogToolsEx.LogFilePath(name));
            Assert.Equal(2, lines.Length);
            Assert.Contains("\"msg\":\"IP=127.0.0.11 Port=8000\"", lines[0]);
            Assert.Contains("\"level\":\"Info\"", lines[0]);
            Assert.Contains("\"msg\":\"raw {0} text\"", lines[1]);
            Assert.Contains("\"level\":\"Error\"", lines[1]);
        }
    }
}
