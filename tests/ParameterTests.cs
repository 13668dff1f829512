/*
 * Tests ParameterKey's checks on values, its change tracking and restore, ParameterSection restore
 * across its keys, and CommandQueque merging. IntKey builds INT keys that differ only in their
 * string bounds. Each assignment to Value is validated, and a refused value throws and leaves the
 * previous one in place.
 */
using System;
using Seltedex.SmartDevice;
using Xunit;

namespace Suite.Tests
{
    public class ParameterTests
    {
        private static ParameterKey IntKey(string min, string max)
        {
            return new ParameterKey { Type = ParameterKey.INT_TYEP, CHName = "亮度", Min = min, Max = max };
        }

        [Fact]
        public void IntValueIsCheckedAgainstTypeAndRange()
        {
            ParameterKey key = IntKey("0", "100");
            key.Value = "50";
            // A decimal text is refused for an INT key even when it lies inside the range.
            Exception notNumber = Assert.Throws<Exception>(() => key.Value = "12.5");
            Assert.Contains("不是一个有效数值", notNumber.Message);
            Exception outOfRange = Assert.Throws<Exception>(() => key.Value = "101");
            Assert.Contains("不在有效范围【0,100】", outOfRange.Message);
            Assert.Equal("50", key.Value);
            // A missing bound never fails.
            ParameterKey open = IntKey("0", "");
            open.Value = "150";
            // The lower bound still applies when the upper one is empty.
            Assert.Throws<Exception>(() => open.Value = "-1");
        }

        [Fact]
        public void EnumIsCheckedAgainstMinMaxAndStringIsStoredAsGiven()
        {
            // Only one item is added, yet 2 is accepted and 3 refused, so an ENUM value is checked
            // against Min and Max, not against its items.
            ParameterKey mode = new ParameterKey { Type = ParameterKey.ENUM_TYPE, Min = "0", Max = "2" };
            mode.AddEnumItem(new EnumItem("自动", 0));
            mode.Value = "2";
            Assert.Throws<Exception>(() => mode.Value = "3");
            ParameterKey name = new ParameterKey { Type = ParameterKey.STR_TYPR };
            name.Value = "abc";
            Assert.Equal("abc", name.Value);
        }

        [Fact]
        public void OldValueOriginalAndUndo()
        {
            ParameterKey key = IntKey("0", "100");
            key.Value = "1";
            // The first value set is the starting point, so after it IsChanged is false.
            Assert.False(key.IsChanged);
            key.Value = "2";
            key.Value = "3";
            // OldValue keeps the first value, not the one just before 3, so UndoToOld goes back
            // past both edits.
            Assert.Equal("1", key.OldValue);
            Assert.True(key.IsChanged);
            key.UndoToOld();
            Assert.Equal("1", key.Value);
            key.Value = "7";
            // SaveParameterKey makes the current value the new original, which UndoToOrgine later
            // returns to, and clears IsChanged.
            key.SaveParameterKey();
            Assert.False(key.IsChanged);
            key.Value = "8";
            key.UndoToOrgine();
            Assert.Equal("7", key.Value);
        }

        [Fact]
        public void RestoreDefaultAndFactory()
        {
            ParameterKey withDefault = IntKey("0", "100");
            withDefault.Default = "10";
            withDefault.Factory = "20";
            withDefault.Value = "50";
            // Restoring sets Value from Default or Factory.
            withDefault.RestoreDefault();
            Assert.Equal("10", withDefault.Value);
            withDefault.RestoreFactory();
            Assert.Equal("20", withDefault.Value);
            ParameterKey str = new ParameterKey { Type = ParameterKey.STR_TYPR };
            str.Value = "x";
            // A STR key with neither a default nor a factory value restores to the empty string.
            str.RestoreDefault();
            Assert.Equal("", str.Value);
            str.RestoreFactory();
            Assert.Equal("", str.Value);
            // Without a default an INT key falls back to "0", which Min "1" refuses.
            ParameterKey strict = IntKey("1", "9");
            strict.Value = "5";
            // The refusal is thrown by RestoreDefault itself, as with a direct assignment.
            Assert.Throws<Exception>(() => strict.RestoreDefault());
        }

        [Fact]
        public void SectionRestoresEveryKeyAndStopsAtARefusedOne()
        {
            // first has valid default and factory values; bad has a default outside its range and
            // no factory value; last has only a default.
            ParameterSection section = new ParameterSection();
            ParameterKey first = IntKey("0", "100");
            first.Default = "1";
            first.Factory = "2";
            first.Value = "50";
            ParameterKey bad = IntKey("0", "100");
            bad.Default = "500";
            bad.Value = "50";
            ParameterKey last = IntKey("0", "100");
            last.Default = "3";
            last.Value = "50";
            section.KeySet.Add(first);
            section.KeySet.Add(bad);
            section.KeySet.Add(last);
            // After the factory restore, first holds its factory value and bad is expected to keep
            // 50.
            section.RestoreFactory();
            Assert.Equal("2", first.Value);
            Assert.Equal("50", bad.Value);
            // The default restore throws at bad: first, before it, already holds its default,
            // while last, after it, keeps 50. So keys are restored in list order, and the first
            // refusal stops the rest.
            Assert.Throws<Exception>(() => section.RestoreDefault());
            Assert.Equal("1", first.Value);
            Assert.Equal("50", last.Value);
        }

        [Fact]
        public void CommandQueueKeepsOneCommandPerKeyInOrder()
        {
            CommandQueque queue = new CommandQueque();
            // Adding a key already queued replaces the queued command, so A is read once, carrying
            // the later parameters 2.
            queue.AddCommand(new DeviceCommand { CommandKey = "A", Parameters = 1 });
            queue.AddCommand(new DeviceCommand { CommandKey = "B" });
            queue.AddCommand(new DeviceCommand { CommandKey = "A", Parameters = 2 });
            // This overload takes a predicate: C is added and the command it matches, B, is no
            // longer read, which leaves two commands.
            queue.AddCommand(new DeviceCommand { CommandKey = "C" }, c => c.CommandKey == "B");
            Assert.Equal(2, queue.CommandSize());
            DeviceCommand a = queue.ReadCommand();
            Assert.Equal("A", a.CommandKey);
            Assert.Equal(2, a.Parameters);
            Assert.Equal("C", queue.ReadCommand().CommandKey);
            // ReadCommand removes what it returns and gives null once the queue is empty.
            Assert.Null(queue.ReadCommand());
        }
    }
}
