/*
 * Keeps pending device commands in a first-in, first-out list guarded by one lock object.
 * AddCommand drops matching entries before appending the new one, ReadCommand takes from the
 * front, and ClearCommand empties the list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Seltedex.DeviceSDK;
using SmartDevice.DataUtility;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;

namespace Seltedex.SmartDevice
{
    public class CommandQueque
    {
        private List<DeviceCommand> commandList;
        /// <summary>
        /// Shared by AddCommand, ReadCommand and ClearCommand, so removal and insertion in
        /// AddCommand happen as one step.
        /// </summary>
        private object lockObj = new object();

        public CommandQueque()
        {
            commandList = new List<DeviceCommand>();
        }

        /// <summary>
        /// 添加命令，添加前先移除相同的命令key
        /// </summary>
        /// <param name="cmd">Device Comamnd</param>
        /// <param name="match">要移除的命令</param>
        /// <returns></returns>
        public bool AddCommand(DeviceCommand cmd, Predicate<DeviceCommand> match = null)
        {
            lock (lockObj)
            {
                if (match == null)
                {
                    // With no predicate, any queued command with the same CommandKey is removed
                    // first, so at most one command per key waits and a re-added key moves to the
                    // end.
                    commandList.RemoveAll(r => r.CommandKey == cmd.CommandKey);
                }
                else
                {
                    // A given predicate replaces the key match entirely, so commands with the same
                    // key stay queued unless the predicate selects them.
                    commandList.RemoveAll(match);
                }
                commandList.Add(cmd);
            }
            return true;
        }

        public DeviceCommand ReadCommand()
        {
            DeviceCommand command = null;
            lock (lockObj)
            {
                // An empty queue yields null rather than throwing.
                if (commandList.Count == 0)
                {
                    return null;
                }
                command = commandList[0];
                commandList.RemoveAt(0);
            }
            return command;
        }

        public void ClearCommand()
        {
            lock (lockObj)
            {

                commandList.Clear();
            }
        }

        public int CommandSize()
        {
            return commandList.Count;
        }
    }
}
