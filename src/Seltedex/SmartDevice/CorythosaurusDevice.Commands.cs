/*
 * Carries out one camera command: ProcessCommand switches on the command's CommandKey, casts the
 * Parameters object to the shape that key expects, calls the matching ISDKDevice function on
 * m_DeviceHandle, and records the outcome in dcCommand.IsSuccess and in its return value. Most
 * setting keys carry one ParameterKey or an array of them. Their edited Value is committed into
 * OldValue when the camera accepts it, or rolled back from OldValue when it refuses. Other keys
 * drive the stream, result and INI methods of the other partial file, and CMD_SAVEPARAMETER
 * uploads the whole parameter tree, backs it up, may change the network address and saves every
 * key. Queued commands reach it on the command thread, and RunCommand calls it directly on the
 * caller's thread. Any exception, including parse and cast failures from malformed parameters, is
 * logged and turned into a failed result whose message names the IP.
 */
using Newtonsoft.Json;
using Seltedex.DeviceSDK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Xml.Serialization;
using UtilityTool;
using System.Drawing;

namespace Seltedex.SmartDevice
{
    public partial class CorythosaurusDevice : SeltedexDevice
    {
        /// <summary>
        /// Device is the device the command belongs to; apart from the IP in the disconnect
        /// message, every case works on this instance's own handle and fields. The result is also
        /// written into dcCommand.IsSuccess, and some cases rewrite the command's messages or, for
        /// the IP change, its key.
        /// </summary>
        protected override bool ProcessCommand(SeltedexDevice Device, DeviceCommand dcCommand)
        {
            // device is used only in CMD_DISCONNECT; if Device is not a CorythosaurusDevice it is
            // null there, and the resulting exception ends in the catch block.
            CorythosaurusDevice device = Device as CorythosaurusDevice;
            // success stays false for unknown keys and for any case that throws, so both paths
            // report failure.
            bool success = false;
            ResultInfo err = null;
            ParameterKey par = null;
            string strMsg;
            try
            {
                // strMsg is assigned here so that the catch block can also write it; the switch
                // compares it with the CMD_ constants by ordinal string equality.
                strMsg = dcCommand.CommandKey;
                switch (strMsg)
                {
                    case CorythosaurusDevice.CMD_ADDMEMBER:
                        // Parameters must be a Member for the three member keys. MemberLevel is
                        // passed to the SDK as its underlying int value.
                        success = ISDKDevice.AddUser(m_DeviceHandle, ((Member)dcCommand.Parameters).MemberName, ((Member)dcCommand.Parameters).Password, (int)((Member)dcCommand.Parameters).MemberLevel);
                        break;

                    case CorythosaurusDevice.CMD_EDITMEMBER:
                        // Editing passes the current password and the new one, so the camera can
                        // check the old password before changing it.
                        success = ISDKDevice.ModifyUser(m_DeviceHandle, ((Member)dcCommand.Parameters).MemberName, ((Member)dcCommand.Parameters).Password, ((Member)dcCommand.Parameters).NewPassword);
                        break;

                    case CorythosaurusDevice.CMD_DELMEMBER:
                        success = ISDKDevice.DelUser(m_DeviceHandle, ((Member)dcCommand.Parameters).MemberName);
                        break;

                    // SyncLocalTime sends its time here; a null Parameters means the PC's current
                    // local time. Any other type makes the DateTime unboxing throw.
                    case CorythosaurusDevice.CMD_SETTIME:
                        DateTime dtTime = DateTime.Now;
                        if (dcCommand.Parameters != null)
                        {
                            dtTime = (DateTime)dcCommand.Parameters;
                        }

                        // The time goes down field by field, including milliseconds. DeviceTime
                        // changes only after the camera has accepted the time, so a refusal leaves
                        // the last confirmed value.
                        success = ISDKDevice.SetTime(m_DeviceHandle, dtTime.Year, dtTime.Month, dtTime.Day, dtTime.Hour, dtTime.Minute, dtTime.Second, dtTime.Millisecond);
                        if (success)
                        {
                            DeviceTime = dtTime;
                        }

                        break;

                    case CorythosaurusDevice.CMD_SETNAME:
                        // The name is taken with ToString, so any object is accepted; a null
                        // Parameters throws before the SDK call and ends in the catch block.
                        success = ISDKDevice.SetCustomizedDevName(m_DeviceHandle, dcCommand.Parameters.ToString());
                        if (success)
                        {
                            this.DeviceName = dcCommand.Parameters.ToString();
                        }

                        break;

                    case CorythosaurusDevice.CMD_ENABLENTP:
                        // The pattern that starts here is shared by the single-key cases: the
                        // ParameterKey arrives with the new text in Value and the last committed
                        // text in OldValue. After the SDK call, success copies Value into OldValue
                        // and failure copies OldValue back, so the key always shows what was last
                        // accepted.
                        par = (ParameterKey)dcCommand.Parameters;
                        // Switch values are compared with the text "1": "1" enables, and every
                        // other text, such as "0" or "true", disables.
                        success = ISDKDevice.SetNTPEnable(m_DeviceHandle, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_NTPSERVERADDR:
                        par = (ParameterKey)dcCommand.Parameters;
                        // The server address is passed as text, unparsed, so no format check
                        // happens before the SDK call.
                        success = ISDKDevice.SetNTPServer(m_DeviceHandle, par.Value);
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_TIMEZONE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // int.Parse accepts a leading sign, so "-5" is sent as -5. Text that is
                        // not an integer throws FormatException before the SDK call; the catch
                        // block then reports the failure, and Value is left as edited because the
                        // rollback below is not reached.
                        success = ISDKDevice.SetTimeZone(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_TRACERANK:
                        par = (ParameterKey)dcCommand.Parameters;
                        // Same parse-and-commit pattern as the time zone: the integer goes
                        // straight to the SDK, with no range check here.
                        success = ISDKDevice.SetTraceRank(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_AGCENABLE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetAGCEnable(m_DeviceHandle, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_AGCLIGHTBASELINE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetAgcLightBaseLine(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_AGCPARAMETER:
                        ParameterKey[] parKeyArrayAGCParam = (ParameterKey[])dcCommand.Parameters;
                        // The four slots are sent in array order, and a null slot is replaced by
                        // its fixed default. Example: [null, key "20000", null, key "300"] calls
                        // SetAGCParam(handle, 1000, 20000, 10, 300). The array needs at least four
                        // elements, or indexing throws IndexOutOfRangeException.
                        success = ISDKDevice.SetAGCParam(m_DeviceHandle,
                            int.Parse(parKeyArrayAGCParam[0] == null ? "1000" : parKeyArrayAGCParam[0].Value),
                            int.Parse(parKeyArrayAGCParam[1] == null ? "30000" : parKeyArrayAGCParam[1].Value),
                           int.Parse(parKeyArrayAGCParam[2] == null ? "10" : parKeyArrayAGCParam[2].Value),
                           int.Parse(parKeyArrayAGCParam[3] == null ? "480" : parKeyArrayAGCParam[3].Value));
                        // Slots that were null took a default and have no key, so only the keys
                        // actually supplied are committed or rolled back.
                        foreach (ParameterKey parKey in parKeyArrayAGCParam)
                        {
                            if (parKey == null)
                                continue;
                            if (!success)
                                parKey.Value = parKey.OldValue;
                            else
                                parKey.OldValue = parKey.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_AGCSCENE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetAEScene(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_MANUALSHUTTER:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetManualShutter(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_MANUALGAIN:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetManualGain(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_SETAGCZONE:
                        // Every slot must be a non-null key with integer text. All of them are
                        // parsed before the single SDK call, so one bad value fails the whole zone
                        // without sending anything.
                        ParameterKey[] parKeyArrayZone = (ParameterKey[])dcCommand.Parameters;
                        List<int> lstZone = new List<int>();
                        foreach (ParameterKey p in parKeyArrayZone)
                        {
                            // The zone array keeps the order of the keys. Example: keys
                            // "1","0","1" become {1, 0, 1}.
                            lstZone.Add(int.Parse(p.Value));
                        }
                        success = ISDKDevice.SetAGCZone(m_DeviceHandle, lstZone.ToArray());
                        // All zone keys share one outcome: each one is committed, or each one is
                        // rolled back.
                        foreach (ParameterKey p in parKeyArrayZone)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_AWBENABLE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetAWBEnable(m_DeviceHandle, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_MANUALRGB:
                        ParameterKey[] parKeyArrayRGB = (ParameterKey[])dcCommand.Parameters;
                        // Exactly the first three slots are parsed and sent, in order. Extra slots
                        // are not sent but are still committed or rolled back by the loop below.
                        success = ISDKDevice.SetManualRGB(m_DeviceHandle, int.Parse(parKeyArrayRGB[0].Value), int.Parse(parKeyArrayRGB[1].Value), int.Parse(parKeyArrayRGB[2].Value));
                        foreach (ParameterKey p in parKeyArrayRGB)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_COLORMATRIXMODE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // This case sends its switch through SetImageEnhancementEnable, with the
                        // same "1" test as the other switches.
                        success = ISDKDevice.SetImageEnhancementEnable(m_DeviceHandle, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_CONTRAST:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetContrast(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_SATURATION:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetSaturation(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_EDGEENALBE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // Unlike the other switch-like keys, this value goes down as a parsed
                        // integer rather than a "1" test.
                        success = ISDKDevice.SetEdgeEnhance(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_GAMMA:
                        par = (ParameterKey)dcCommand.Parameters;
                        // Gamma is a "1" switch here, while its strength below is a parsed
                        // integer; the two keys are committed separately.
                        success = ISDKDevice.SetGammaEnable(m_DeviceHandle, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_GAMMASTRENGTH:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetGammaStrength(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_BLACKWHITEMODE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // Same "1" switch pattern; the SDK call name, not the key, decides what
                        // the camera changes.
                        success = ISDKDevice.SetGrayImageEnable(m_DeviceHandle, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_COLORGRADATION:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetColorGradation(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_WDRLEVEL:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetWDRLevel(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_DENOISEMODE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetDeNoiseMode(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_DENOISELEVEL:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetDeNoiseLevel(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_JPEGCOMPRESSRATE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // The compression rate and the automatic-rate switch below are separate
                        // keys and separate SDK calls, so each can fail on its own.
                        success = ISDKDevice.SetJpegCompressRate(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_JPEGENABLEAUTORATE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetAutoJpegCompressEnable(m_DeviceHandle, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_JPEGCOMPRESSPARAM:
                        // The fallbacks used for a null slot: slot 0 feeds nTemp, which defaults
                        // to 80, and slot 1 feeds nHAxis, which defaults to 20. Example: [null,
                        // key "30", key "5"] calls SetAutoJpegCompressParam(handle, 80, 30, 5).
                        // Slot 2 has no fallback and must be present.
                        int nHAxis = 20, nTemp = 80;
                        ParameterKey[] parArray = (ParameterKey[])dcCommand.Parameters;
                        if (parArray[0] != null)
                            nTemp = int.Parse(parArray[0].Value);
                        if (parArray[1] != null)
                            nHAxis = int.Parse(parArray[1].Value);
                        success = ISDKDevice.SetAutoJpegCompressParam(
                            m_DeviceHandle,
                            nTemp,
                            nHAxis,
                            int.Parse(parArray[2].Value));
                        // A null slot, which took its default above, has no key to commit.
                        foreach (ParameterKey p in parArray)
                        {
                            if (p == null)
                                continue;
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_SETH264BITRATECONTROL:
                        par = (ParameterKey)dcCommand.Parameters;
                        // The bit-rate control mode, the main bit rate and the second bit rate
                        // below are three independent keys with the same commit pattern.
                        success = ISDKDevice.SetH264BitRateControl(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_SETH264BITRATE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetH264BitRate(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_SETATTACHH264BITRATE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetH264SecondBitRate(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDMJPEGENABLE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // The second SDK argument selects the stream: the MJPEG OSD cases pass 1,
                        // the H264 cases pass 0 and the attached H264 cases pass 2.
                        success = ISDKDevice.SetOSDEnable(m_DeviceHandle, 1, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDMJPEGTIME:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetOSDTimeEnable(m_DeviceHandle, 1, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDMJPEGPLATE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetOSDPlateEnable(m_DeviceHandle, 1, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDMJPEGTEXT:
                        par = (ParameterKey)dcCommand.Parameters;
                        // OSD text is passed through unparsed, so an empty string is sent as it
                        // is.
                        success = ISDKDevice.SetOSDText(m_DeviceHandle, 1, par.Value);
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDMJPEGFONT:
                        ParameterKey[] parKeyArrayOSD = (ParameterKey[])dcCommand.Parameters;
                        // Slot 0 is an integer sent as the first font argument, and slots 1 to 3
                        // become red, green and blue through Color.FromArgb with full opacity.
                        // Each must lie in 0..255, or FromArgb throws ArgumentException and the
                        // catch block reports the failure.
                        success = ISDKDevice.SetOSDFont(m_DeviceHandle, 1, int.Parse(parKeyArrayOSD[0].Value), Color.FromArgb(int.Parse(parKeyArrayOSD[1].Value), int.Parse(parKeyArrayOSD[2].Value), int.Parse(parKeyArrayOSD[3].Value)));
                        foreach (ParameterKey p in parKeyArrayOSD)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_OSDMJPEGPOS:
                        ParameterKey[] parKeyArrayOSDPos = (ParameterKey[])dcCommand.Parameters;
                        // Two slots give the two position integers, in slot order, for stream 1.
                        success = ISDKDevice.SetOSDPos(m_DeviceHandle, 1, int.Parse(parKeyArrayOSDPos[0].Value), int.Parse(parKeyArrayOSDPos[1].Value));
                        foreach (ParameterKey p in parKeyArrayOSDPos)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_OSDH264ENABLE:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetOSDEnable(m_DeviceHandle, 0, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDH264TIME:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetOSDTimeEnable(m_DeviceHandle, 0, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDH264TEXT:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetOSDText(m_DeviceHandle, 0, par.Value);
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDH264FONT:
                        ParameterKey[] parKeyArrayOSD264 = (ParameterKey[])dcCommand.Parameters;
                        // Same font layout as the MJPEG case (size slot, then red, green and
                        // blue), sent for stream 0.
                        success = ISDKDevice.SetOSDFont(m_DeviceHandle, 0, int.Parse(parKeyArrayOSD264[0].Value), Color.FromArgb(int.Parse(parKeyArrayOSD264[1].Value), int.Parse(parKeyArrayOSD264[2].Value), int.Parse(parKeyArrayOSD264[3].Value)));
                        foreach (ParameterKey p in parKeyArrayOSD264)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_OSDH264POS:
                        ParameterKey[] parKeyArrayOSDPos264 = (ParameterKey[])dcCommand.Parameters;
                        // Same position layout as the MJPEG case, sent for stream 0.
                        success = ISDKDevice.SetOSDPos(m_DeviceHandle, 0, int.Parse(parKeyArrayOSDPos264[0].Value), int.Parse(parKeyArrayOSDPos264[1].Value));
                        foreach (ParameterKey p in parKeyArrayOSDPos264)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_OSDATTACHH264ENABLE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // The attached H264 OSD keys use stream 2; the OSD settings of the three
                        // streams do not affect one another here.
                        success = ISDKDevice.SetOSDEnable(m_DeviceHandle, 2, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDATTACHH264TIME:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetOSDTimeEnable(m_DeviceHandle, 2, par.Value == "1");
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDATTACHH264TEXT:
                        par = (ParameterKey)dcCommand.Parameters;
                        success = ISDKDevice.SetOSDText(m_DeviceHandle, 2, par.Value);
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_OSDATTACHH264FONT:
                        ParameterKey[] parKeyArrayOSDAttachh264 = (ParameterKey[])dcCommand.Parameters;
                        // Same font layout as the other streams, sent for stream 2.
                        success = ISDKDevice.SetOSDFont(m_DeviceHandle, 2, int.Parse(parKeyArrayOSDAttachh264[0].Value), Color.FromArgb(int.Parse(parKeyArrayOSDAttachh264[1].Value), int.Parse(parKeyArrayOSDAttachh264[2].Value), int.Parse(parKeyArrayOSDAttachh264[3].Value)));
                        foreach (ParameterKey p in parKeyArrayOSDAttachh264)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_OSDATTACHH264POS:
                        ParameterKey[] parKeyArrayOSDAttachh264Pos = (ParameterKey[])dcCommand.Parameters;
                        // Same position layout as the other streams, sent for stream 2.
                        success = ISDKDevice.SetOSDPos(m_DeviceHandle, 2, int.Parse(parKeyArrayOSDAttachh264Pos[0].Value), int.Parse(parKeyArrayOSDAttachh264Pos[1].Value));
                        foreach (ParameterKey p in parKeyArrayOSDAttachh264Pos)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_STOPMJPEGOSD:
                        // Parameters must be a boxed int here. A null value or another type throws
                        // during unboxing, and the catch block reports the failure. No
                        // ParameterKey is involved, so nothing is committed or rolled back.
                        int nMode = (int)dcCommand.Parameters;
                        success = ISDKDevice.SetMJPEGOverlay(m_DeviceHandle, nMode);
                        break;

                    case CorythosaurusDevice.CMD_EXTERNSYNCMODE:
                        ParameterKey[] parKeyArraySync = (ParameterKey[])dcCommand.Parameters;
                        // The two slots are parsed in order and sent together; both keys share one
                        // outcome.
                        success = ISDKDevice.SyncPower(m_DeviceHandle,
                            int.Parse(parKeyArraySync[0].Value),
                            int.Parse(parKeyArraySync[1].Value));
                        foreach (ParameterKey p in parKeyArraySync)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_CVBSDISPLAYMODE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // The display mode is sent as a parsed integer through SetCVBDisPlayMode.
                        success = ISDKDevice.SetCVBDisPlayMode(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_AUTOTESTIMAGE:
                        // No parameters are read; the result is only the SDK call's bool.
                        success = ISDKDevice.StartCameraTest(m_DeviceHandle);
                        break;

                    case CorythosaurusDevice.CMD_RESETDEFAULT:
                        // Local streams, saving and result reception are stopped only after the
                        // camera confirms the restore. A refused restore leaves everything
                        // running.
                        success = ISDKDevice.RestoreDefaultParam(m_DeviceHandle);
                        if (success)
                        {
                            // The same reason string is passed to every stop call and ends up in
                            // their messages.
                            this.StopShowH264Video("复位设备");
                            this.StopShowMJPEGVideo("复位设备");
                            this.StopShowAttachH264Video("复位设备");

                            // The stop methods return results that are not checked here; the
                            // command's outcome is the SDK restore result alone.
                            this.StopSaveH264Video();
                            this.StopSaveMJPEGVideo();
                            this.StopSaveAttachH264Video();

                            this.StopRecvRecordResult("复位设备");
                        }
                        break;

                    case CorythosaurusDevice.CMD_RESETFACTORY:
                        success = ISDKDevice.RestoreFactoryParam(m_DeviceHandle);
                        if (success)
                        {
                            // After a factory restore, IP is set to a fixed address. Later
                            // messages, and a later ConnectDevice, which opens by IP, then use
                            // that address.
                            this.IP = "100.100.100.101";
                            this.StopShowH264Video("复位设备");
                            this.StopShowMJPEGVideo("复位设备");
                            this.StopShowAttachH264Video("复位设备");

                            this.StopSaveH264Video();
                            this.StopSaveMJPEGVideo();
                            this.StopSaveAttachH264Video();

                            this.StopRecvRecordResult("复位设备");
                        }
                        break;

                    case CorythosaurusDevice.CMD_SAVEPARAMETER:
                        // The three filter rules are edited one rule per line but travel to the
                        // camera as "$A$B$". Each one is converted before the upload and converted
                        // back afterwards, whatever the upload's outcome. A missing key or a blank
                        // value is left alone.
                        ParameterKey filterRule = this.Parameters.FirstOrDefault(r => r.Path == "HvDsp//FilterRule//Compaty");
                        //出图过滤屏蔽条件
                        if (filterRule != null && !string.IsNullOrWhiteSpace(filterRule.Value))
                        {
                            // Trim removes outer whitespace and RemoveEmptyEntries drops blank
                            // lines. Example: "A\r\n\r\nB\r\n" becomes ["A","B"], and then
                            // "$A$B$".
                            string[] sArray = filterRule.Value.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                            string sValue = "$" + string.Join("$", sArray) + "$";
                            filterRule.Value = sValue;
                            filterRule.SaveParameterKey();
                        }

                        // The replace rule gets the same conversion as the block above.
                        filterRule = this.Parameters.FirstOrDefault(r => r.Path == "HvDsp//FilterRule//Replace");
                        //出图过滤替换条件
                        if (filterRule != null && !string.IsNullOrWhiteSpace(filterRule.Value))
                        {
                            string[] sArray = filterRule.Value.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                            string sValue = "$" + string.Join("$", sArray) + "$";
                            filterRule.Value = sValue;
                            filterRule.SaveParameterKey();
                        }

                        // The similarity rule gets the same conversion.
                        filterRule = this.Parameters.FirstOrDefault(r => r.Path == "HvDsp//FilterRule//Leach");
                        //出图过滤相似条件
                        if (filterRule != null && !string.IsNullOrWhiteSpace(filterRule.Value))
                        {
                            string[] sArray = filterRule.Value.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                            string sValue = "$" + string.Join("$", sArray) + "$";
                            filterRule.Value = sValue;
                            filterRule.SaveParameterKey();
                        }

                        // UpdateParameterToDevice builds the XML from the whole parameter tree and
                        // sends it with SetXMLParamEx, so the rules must already be in their "$"
                        // form at this point.
                        err = UpdateParameterToDevice();
                        success = err.Success;
                        if (!success)
                        {
                            // On failure both messages carry the upload error, so the text is the
                            // same whichever message the caller shows.
                            dcCommand.FailMessage = dcCommand.SuccessMessage = err.Message;
                        }

                        // The conversion back runs even after a failed upload, so the keys return
                        // to their line form. Example: "$A$B$" splits on "$" into ["A","B"] and is
                        // joined back into "A\r\nB".
                        filterRule = this.Parameters.FirstOrDefault(r => r.Path == "HvDsp//FilterRule//Compaty");
                        //出图过滤屏蔽条件
                        if (filterRule != null && !string.IsNullOrWhiteSpace(filterRule.Value))
                        {
                            string[] sArray = filterRule.Value.Trim().Split(new string[] { "$" }, StringSplitOptions.RemoveEmptyEntries);
                            string sValue = string.Join(Environment.NewLine, sArray);
                            filterRule.Value = sValue;
                            filterRule.SaveParameterKey();
                        }

                        // The replace rule is converted back the same way.
                        filterRule = this.Parameters.FirstOrDefault(r => r.Path == "HvDsp//FilterRule//Replace");
                        //出图过滤替换条件
                        if (filterRule != null && !string.IsNullOrWhiteSpace(filterRule.Value))
                        {
                            string[] sArray = filterRule.Value.Trim().Split(new string[] { "$" }, StringSplitOptions.RemoveEmptyEntries);
                            string sValue = string.Join(Environment.NewLine, sArray);
                            filterRule.Value = sValue;
                            filterRule.SaveParameterKey();
                        }

                        // The similarity rule is converted back the same way.
                        filterRule = this.Parameters.FirstOrDefault(r => r.Path == "HvDsp//FilterRule//Leach");
                        //出图过滤相似条件
                        if (filterRule != null && !string.IsNullOrWhiteSpace(filterRule.Value))
                        {
                            string[] sArray = filterRule.Value.Trim().Split(new string[] { "$" }, StringSplitOptions.RemoveEmptyEntries);
                            string sValue = string.Join(Environment.NewLine, sArray);
                            filterRule.Value = sValue;
                            filterRule.SaveParameterKey();
                        }

                        // A failed upload stops here: no INI backup, no IP change and no final
                        // save loop.
                        if (!success)
                            break;

                        // The backup goes to SavePath\INI under a name of the form
                        // yyyyMMddHHmmss.ini, so backups made in the same second share one name.
                        // Exceptions are swallowed, so a backup failure never changes success.
                        try
                        {
                            //保存参数到相应的INI
                            string sIniPath = System.IO.Path.Combine(SavePath, "INI");
                            if (!System.IO.Directory.Exists(sIniPath))
                            {
                                System.IO.Directory.CreateDirectory(sIniPath);
                            }
                            DateTime dtNow = DateTime.Now;
                            string sIniFile = dtNow.ToString("yyyyMMddHHmmss") + ".ini";
                            sIniFile = Path.Combine(sIniPath, sIniFile);
                            this.DownLoadIniFile(sIniFile, 3);
                        }
                        catch
                        { }

                        //以下代码是修改ip

                        string strIP = this.Parameters.First(r => r.Path == "System//TcpipCfg//CommIPAddr").Value;
                        // First throws InvalidOperationException if any of the three network keys
                        // is missing. That exception reaches the catch block and reports failure,
                        // even though the upload itself succeeded.
                        string strMask = this.Parameters.First(r => r.Path == "System//TcpipCfg//CommMask").Value;
                        string strGateway = this.Parameters.First(r => r.Path == "System//TcpipCfg//CommGateway").Value;

                        // blChanged is true as soon as one of the address, mask or gateway keys
                        // has changed; the later lookups are skipped once one is found.
                        bool blChanged = this.Parameters.First(r => r.Path == "System//TcpipCfg//CommIPAddr").IsChanged;
                        if (!blChanged)
                        {
                            blChanged = this.Parameters.First(r => r.Path == "System//TcpipCfg//CommMask").IsChanged;
                        }
                        if (!blChanged)
                        {
                            blChanged = this.Parameters.First(r => r.Path == "System//TcpipCfg//CommGateway").IsChanged;
                        }

                        // Here Parameters must be a boxed int; a null value throws during
                        // unboxing. The value 1 asks for the IP change, and the change is sent
                        // only if a network key was edited.
                        if ((int)dcCommand.Parameters == 1 && blChanged)
                        {
                            success = ISDKDevice.SetIPInfo(m_DeviceHandle, strIP, strMask, strGateway, "0.0.0.0");
                            // The device takes the new address once the camera has it. If the
                            // change is refused, all three network fields go back to their old
                            // values. success stays false, and the messages and the command key
                            // are still rewritten below.
                            if (success)
                                this.IP = strIP;
                            if (!success)
                            {
                                this.Parameters.First(r => r.Path == "System//TcpipCfg//CommIPAddr").UndoToOld();
                                this.Parameters.First(r => r.Path == "System//TcpipCfg//CommMask").UndoToOld();
                                this.Parameters.First(r => r.Path == "System//TcpipCfg//CommGateway").UndoToOld();
                            }
                            // These messages replace any set earlier, whether or not the IP change
                            // succeeded.
                            dcCommand.SuccessMessage = "保存参数、修改IP修改完成。";
                            dcCommand.FailMessage = "保存参数、修改IP失败。";
                            // From here on, anything reading this command object sees
                            // CMD_RESETDEVICE as its key, not CMD_SAVEPARAMETER.
                            dcCommand.CommandKey = CorythosaurusDevice.CMD_RESETDEVICE;
                        }
                        //以上代码是修改ip

                        foreach (ParameterKey parKey in this.Parameters)
                        {
                            // The loop runs whenever the upload succeeded, even after a refused IP
                            // change. At that point the network keys have already been undone, so
                            // they are saved with their old values.
                            parKey.SaveParameterKey();
                        }
                        break;
                    case CorythosaurusDevice.CMD_REFRESHPARAMETER:
                        // A null Parameters means false; any other value must be a boxed bool.
                        bool blInit = false;
                        if (dcCommand.Parameters != null)
                        {
                            blInit = (bool)dcCommand.Parameters;
                        }

                        if (!blInit)
                        {
                            // false only re-reads the device information.
                            success = this.RefreshDeviceInfo().Success;
                        }
                        else
                        {
                            // true first downloads the parameter XML and updates the loaded keys
                            // by path (InitDeviceInfo with isUpdate), then re-reads the device
                            // information.
                            success = this.InitDeviceInfo(true).Success;
                        }

                        break;

                    case CorythosaurusDevice.CMD_RESETDEVICE:
                        // RestartDevice passes its mode here as a boxed int, which goes to the SDK
                        // as the delay argument.
                        int nDelay = (int)dcCommand.Parameters;
                        success = ISDKDevice.ResetDevice(m_DeviceHandle, nDelay);

                        // Saving, showing and result reception are stopped only when the camera
                        // accepts the restart; a refused restart leaves them running.
                        if (success)
                        {
                            this.StopSaveH264Video();
                            this.StopSaveMJPEGVideo();
                            this.StopSaveAttachH264Video();

                            this.StopShowH264Video("复位设备");
                            this.StopShowMJPEGVideo("复位设备");

                            this.StopRecvRecordResult("复位设备");

                            this.StopShowAttachH264Video("复位设备");
                        }
                        break;

                    case CorythosaurusDevice.CMD_STARTMJPEG:
                        //添加设置MJPEG显示全屏
                        CHvPoint pointLeftTop=new CHvPoint(), pointRightBottom = new CHvPoint();
                        pointLeftTop.nX = 0; pointLeftTop.nY = 0;
                        pointRightBottom.nX = 0; pointRightBottom.nY = 0;
                        ISDKDevice.SetMJPEGRect(m_DeviceHandle, pointLeftTop, pointRightBottom);

                        // StartShowMJPEGVideo resets the frame-size and frame-rate counters,
                        // registers the JPEG callback and starts the FPS timer. Its message
                        // becomes both command messages.
                        err = this.StartShowMJPEGVideo();
                        success = err.Success;
                        dcCommand.SuccessMessage = dcCommand.FailMessage = err.Message;
                        break;

                    case CorythosaurusDevice.CMD_STOPMJPEG:
                        // Parameters is the reason text for the stop message; null is accepted,
                        // and any non-string throws InvalidCastException.
                        err = this.StopShowMJPEGVideo((string)dcCommand.Parameters);
                        success = err.Success;
                        dcCommand.SuccessMessage = dcCommand.FailMessage = err.Message;
                        break;

                    case CorythosaurusDevice.CMD_STARTRECVDATA:
                        // Only an array of exactly four elements is read: start time, start
                        // number, end time and the illegal-video flag, in that order. Any other
                        // length, or null, leaves all four null. Example: a three-element array
                        // starts reception with no history limits.
                        object[] objParameters = (object[])dcCommand.Parameters;
                        DateTime? dtStartTime = null;
                        int? nRecvType = null;
                        DateTime? dtEndTime = null;
                        bool? blAttachH264 = null;
                        if (objParameters != null && objParameters.Length == 4)
                        {
                            dtStartTime = (DateTime?)objParameters[0];
                            nRecvType = (int?)objParameters[1];
                            dtEndTime = (DateTime?)objParameters[2];
                            blAttachH264 = (bool?)objParameters[3];
                        }
                        // The four values become HistoryDataFrom, HistoryDataIndex, HistoryDataEnd
                        // and HistoryDataPeccancy before the result callbacks are registered and
                        // the result thread is started.
                        err = this.StartRecvRecordResult(dtStartTime, nRecvType, dtEndTime, blAttachH264);
                        success = err.Success;
                        dcCommand.SuccessMessage = dcCommand.FailMessage = err.Message;
                        break;

                    case CorythosaurusDevice.CMD_STOPRECVDATA:
                        // A user stop passes a fixed reason, whatever Parameters holds.
                        err = this.StopRecvRecordResult("用户操作");
                        success = err.Success;
                        dcCommand.SuccessMessage = dcCommand.FailMessage = err.Message;
                        break;

                    case CorythosaurusDevice.CMD_SOFTTRIGGER:
                        // IsSuccess is set here and again after the switch with the same value;
                        // the messages are left as sent.
                        success = ISDKDevice.SoftTriggerCapture(m_DeviceHandle);
                        dcCommand.IsSuccess = success;
                        break;

                    case CorythosaurusDevice.CMD_UPLOADINIPARAMETER:
                        // Element 0 is the INI file name, taken with ToString. Element 1 is the
                        // rank; Convert.ToInt32 accepts it as a boxed number or as numeric text.
                        object[] objUploadPar = (object[])dcCommand.Parameters;
                        // This is the overriding UpLoadIniFile: it applies the INI file, sends the
                        // parameters to the camera, and then saves or undoes every key itself.
                        err = this.UpLoadIniFile(objUploadPar[0].ToString(), Convert.ToInt32(objUploadPar[1]));
                        dcCommand.SuccessMessage = dcCommand.FailMessage = err.Message;
                        success = err.Success;
                        break;

                    case CorythosaurusDevice.CMD_UPDATEPARAMETERFROMINI:
                        object[] objUpdatePar = (object[])dcCommand.Parameters;
                        // base.UpLoadIniFile only applies the file to the keys; nothing is sent to
                        // the camera by this call.
                        err = base.UpLoadIniFile(objUpdatePar[0].ToString(), Convert.ToInt32(objUpdatePar[1]));
                        success = err.Success;
                        if (success)
                        {
                            dcCommand.SuccessMessage = err.Message;
                        }
                        else
                        {
                            // On failure every key, not only those touched by the file, is undone
                            // to its old value.
                            foreach (ParameterKey p in this.Parameters)
                            {
                                p.UndoToOld();
                            }
                            dcCommand.FailMessage = err.Message;
                        }
                        break;

                    case CorythosaurusDevice.CMD_DISCONNECT:
                        // All streams, the attached H264 one too, and result reception are stopped
                        // before the handle is closed.
                        this.StopSaveMJPEGVideo();
                        // The stop calls run in this order before CloseEx; their results are not
                        // checked, so a failing stop does not prevent the close.
                        this.StopSaveH264Video();
                        this.StopSaveAttachH264Video();
                        this.StopShowH264Video((string)dcCommand.Parameters);
                        this.StopShowAttachH264Video((string)dcCommand.Parameters);
                        this.StopShowMJPEGVideo((string)dcCommand.Parameters);
                        this.StopRecvRecordResult((string)dcCommand.Parameters);
                        // The close result alone decides success here.
                        success = ISDKDevice.CloseEx(m_DeviceHandle);

                        if (success)
                        {
                            // Only a successful close clears the handle. DisconnectDevice reports
                            // success by testing the handle for zero, so a refused close is
                            // reported as still connected.
                            m_DeviceHandle = IntPtr.Zero;
                            this.Status = DeviceStatus.断开;
                            m_isWork = ThreadStatus.Stop;
                        }
                        // The disconnect message is written whatever CloseEx returned, so a failed
                        // close still reads as disconnected.
                        dcCommand.SuccessMessage = dcCommand.FailMessage = string.Format("【{0}】连接已经断开。", device.IP);
                        break;

                    case CorythosaurusDevice.CMD_TRIGERIO:
                        ParameterKey[] parKeyArrayTrigIO = (ParameterKey[])dcCommand.Parameters;
                        // Two slots, parsed in order; both keys share one outcome.
                        success = ISDKDevice.SetF1IO(m_DeviceHandle,
                            int.Parse(parKeyArrayTrigIO[0].Value),
                            int.Parse(parKeyArrayTrigIO[1].Value));
                        foreach (ParameterKey p in parKeyArrayTrigIO)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_LIGHTIO:
                        ParameterKey[] parKeyArrayLeightIO = (ParameterKey[])dcCommand.Parameters;
                        // The same two-slot pattern, sent through SetEXPIO.
                        success = ISDKDevice.SetEXPIO(m_DeviceHandle,
                            int.Parse(parKeyArrayLeightIO[0].Value),
                            int.Parse(parKeyArrayLeightIO[1].Value));
                        foreach (ParameterKey p in parKeyArrayLeightIO)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_LED_PLUSEWIDTH:
                        par = (ParameterKey)dcCommand.Parameters;
                        // A single integer key through SetExpPluseWidth.
                        success = ISDKDevice.SetExpPluseWidth(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_SET_CAPTURE_AUTO:
                        ParameterKey[] parKeyArrayAuto = (ParameterKey[])dcCommand.Parameters;
                        // Slot 0 is the automatic switch, sent as an integer. When slot 0 is not
                        // "0", only that slot is read, so a one-element array is enough.
                        success = ISDKDevice.SetCaptureAutoParamEnable(m_DeviceHandle,
                            int.Parse(parKeyArrayAuto[0].Value));
                        // With "0" (manual), slot 1 is sent as the capture shutter and slot 2 as
                        // the capture gain, both with 1 as the first argument. The shutter call's
                        // result is ignored, and success becomes the gain call's result.
                        if (success && parKeyArrayAuto[0].Value == "0")
                        {
                            ISDKDevice.SetManualCaptureShutter(m_DeviceHandle, 1, int.Parse(parKeyArrayAuto[1].Value));
                            success = ISDKDevice.SetManualCaptureGain(m_DeviceHandle, 1, int.Parse(parKeyArrayAuto[2].Value));
                        }

                        // Only slot 0 is committed or rolled back; the shutter and gain keys in
                        // slots 1 and 2 keep whatever Value and OldValue they had.
                        if (!success)
                            parKeyArrayAuto[0].Value = parKeyArrayAuto[0].OldValue;
                        else
                            parKeyArrayAuto[0].OldValue = parKeyArrayAuto[0].Value;
                        break;

                    case CorythosaurusDevice.CMD_SET_CAPTURE_SHUTTER:
                        ParameterKey[] parKeyArrayShutter = (ParameterKey[])dcCommand.Parameters;
                        // A single slot is sent with a fixed first argument of 1. Two or more
                        // slots send slot 0 and slot 1 as parsed. Example: [key "5"] calls
                        // (handle, 1, 5), and [key "2", key "5"] calls (handle, 2, 5). An empty
                        // array throws IndexOutOfRangeException in the else branch.
                        if (parKeyArrayShutter.Length == 1)
                        {
                            success = ISDKDevice.SetManualCaptureShutter(m_DeviceHandle,
                                1,
                                int.Parse(parKeyArrayShutter[0].Value));
                        }
                        else
                        {
                            success = ISDKDevice.SetManualCaptureShutter(m_DeviceHandle,
                                           int.Parse(parKeyArrayShutter[0].Value),
                                           int.Parse(parKeyArrayShutter[1].Value));
                        }

                        // Every key in the array is committed or rolled back, including any beyond
                        // the two that were sent.
                        foreach (ParameterKey p in parKeyArrayShutter)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_SET_CAPTURE_GAIN:
                        ParameterKey[] parKeyArrayGain = (ParameterKey[])dcCommand.Parameters;
                        // Same one-slot or two-slot layout as the capture shutter, sent through
                        // SetManualCaptureGain.
                        if (parKeyArrayGain.Length == 1)
                        {
                            success = ISDKDevice.SetManualCaptureGain(m_DeviceHandle,
                                1,
                                int.Parse(parKeyArrayGain[0].Value));
                        }
                        else
                        {
                            success = ISDKDevice.SetManualCaptureGain(m_DeviceHandle,
                                                       int.Parse(parKeyArrayGain[0].Value),
                                                       int.Parse(parKeyArrayGain[1].Value));
                        }

                        foreach (ParameterKey p in parKeyArrayGain)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_SET_CAPTURE_SHARPEN:
                        ParameterKey[] parKeyArraySharpen = (ParameterKey[])dcCommand.Parameters;
                        // Always two slots, parsed in order, for the capture sharpening.
                        success = ISDKDevice.SetManualCaptureSharpen(m_DeviceHandle,
                            int.Parse(parKeyArraySharpen[0].Value),
                            int.Parse(parKeyArraySharpen[1].Value));
                        foreach (ParameterKey p in parKeyArraySharpen)
                        {
                            if (!success)
                                p.Value = p.OldValue;
                            else
                                p.OldValue = p.Value;
                        }
                        break;

                    case CorythosaurusDevice.CMD_SET_AWBWORKMODE:
                        par = (ParameterKey)dcCommand.Parameters;
                        // A single integer key through SetAWBWorkMode.
                        success = ISDKDevice.SetAWBWorkMode(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;
                        break;

                    case CorythosaurusDevice.CMD_SET_H264RESOLUTION:

                        par = (ParameterKey)dcCommand.Parameters;
                        // A single integer key; the resolution code is passed to the SDK as it is.
                        success = ISDKDevice.SetH264Resolution(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;

                        break;
                    case CorythosaurusDevice.CMD_SET_AUTOCONTROL_CAMMERAENABLE:

                        par = (ParameterKey)dcCommand.Parameters;
                        // A single integer key, sent as an int, not through a "1" test like the
                        // switches above.
                        success = ISDKDevice.SetAutoControlCammeraEnable(m_DeviceHandle, int.Parse(par.Value));
                        if (!success)
                            par.Value = par.OldValue;
                        else
                            par.OldValue = par.Value;

                        break;
                    // An unknown key calls nothing, leaves the messages unchanged and is reported
                    // as a failure.
                    default: break;
                }
                // Reached by every case that did not throw, including the save, whose early break
                // also lands here.
                dcCommand.IsSuccess = success;

            }
            catch (Exception ex)
            {
                // The inner exception's message is appended when there is one, so a wrapped SDK or
                // parse error still shows its cause.
                string strEx = ex.Message;
                if (ex.InnerException != null)
                {
                    strEx = strEx + " " + ex.InnerException.Message;
                }
                // The whole exception, stack trace included, goes to the log file named by
                // LOGFILE, while the command message carries only the texts.
                LogToolsEx.Error2File(LOGFILE, "ProcessCommand Exception={0}", ex);
                success = false;
                dcCommand.IsSuccess = false;
                // Both messages get the same text, prefixed with the device's IP, so RunCommand
                // returns it whichever message it picks.
                dcCommand.FailMessage = dcCommand.SuccessMessage = strMsg = string.Format("【{0}】异常:{1}", this.IP, strEx);
            }

            // RunCommand uses this value to pick between the success and fail messages; queued
            // callers read dcCommand.IsSuccess, which holds the same value.
            return success;
        }
    }
}
