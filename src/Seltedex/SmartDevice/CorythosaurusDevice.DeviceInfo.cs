/*
 * Reads a device's configuration and live camera status through ISDKDevice using m_DeviceHandle.
 * It copies the results into properties of this object and into entries of Parameters, matched by
 * their Path string. Each SDK query sits in its own try/catch, so a failing call only sets
 * NotifyResult and writes to LOGFILE, and the queries after it still run. After the last query,
 * every entry in Parameters is saved with SaveParameterKey, whether or not it was refreshed on
 * this pass. A key whose Path is not in Parameters is skipped without any message.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using Seltedex.DeviceSDK;
using UtilityTool;

namespace Seltedex.SmartDevice
{
	public partial class CorythosaurusDevice : SeltedexDevice
	{
		private ResultInfo RefreshDeviceInfo()
		{
			// Every path assigns this before the return at 622, so the method never returns null.
			ResultInfo resultInfo = null;
			// This outer handler only sees exceptions raised outside the per-query blocks, mainly
			// from enumerating Parameters or from SaveParameterKey at 612.
			try
			{
				CDevBasicInfo? devBasicInfo = null;
				try
				{
					// A null result skips the whole block, so the properties below keep their
					// values from the previous refresh.
					devBasicInfo = ISDKDevice.GetDevBasicInfo(this.m_DeviceHandle);
					if (devBasicInfo.HasValue)
					{
						this.ModelVersion = devBasicInfo.Value.szModelVersion;
						this.ProductName = devBasicInfo.Value.szDevType;
						this.WorkMode = devBasicInfo.Value.szWorkMode;
						this.DevVersion = devBasicInfo.Value.szDevVersion;
						// If szMac is null, ToUpper throws. The catch at 60 then fires, and
						// RunMode, the three address keys and every version property below stay
						// unchanged, while the properties set on 23 to 26 keep their new values.
						this.MAC = devBasicInfo.Value.szMac.ToUpper();
						// Only the exact string "0" picks the first label. Any other value,
						// including null or an empty string, picks the second.
						if (devBasicInfo.Value.szMode == "0")
						{
							this.RunMode = "正常模式";
						}
						else
						{
							this.RunMode = "生产模式";
						}
						// Paths use a doubled slash as the separator. FirstOrDefault takes the
						// first entry whose Path matches exactly, so with duplicate paths only the
						// first one is updated.
						ParameterKey item = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "System//TcpipCfg//CommIPAddr");
						if (item != null)
						{
							item.Value = devBasicInfo.Value.szIP;
						}
						item = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "System//TcpipCfg//CommMask");
						if (item != null)
						{
							item.Value = devBasicInfo.Value.szMask;
						}
						item = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "System//TcpipCfg//CommGateway");
						if (item != null)
						{
							item.Value = devBasicInfo.Value.szGateway;
						}
						// This line runs only when all the address lookups above finish without
						// throwing.
						this.DeviceSN = devBasicInfo.Value.szSN;
						this.BackupVersion = devBasicInfo.Value.szBackupVersion;
						this.FPGAVersion = devBasicInfo.Value.szFPGAVersion;
						this.KernelVersion = devBasicInfo.Value.szKernelVersion;
						this.UbootVersion = devBasicInfo.Value.szUbootVersion;
						this.FirwareVersion = devBasicInfo.Value.szFirmwareVersion;
						this.DotNetVersion = devBasicInfo.Value.szNetPackageVersion;
					}
				}
				catch (Exception ex)
				{
					// NotifyResult is overwritten by each failing query, so after the run it holds
					// only the last failure's text. It is not replaced by the completion message
					// at 614.
					this.NotifyResult = string.Format("更新设备基本信息 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				CCameraBasicInfo? cameraBasicInfo = null;
				try
				{
					cameraBasicInfo = ISDKDevice.GetCameraBasicInfo(this.m_DeviceHandle);
					if (cameraBasicInfo.HasValue)
					{
						ParameterKey parameterKey = null;
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AGCEnable");
						if (parameterKey != null)
						{
							// The flag is stored as its ToString text, so the key's Value is
							// whatever text that type produces, not a parsed number.
							parameterKey.Value = cameraBasicInfo.Value.fAGCEnable.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AGCTh");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraBasicInfo.Value.nAGCLightBaseLine.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AGCShutterHOri");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraBasicInfo.Value.nAGCShutterMax.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AGCShutterLOri");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraBasicInfo.Value.nAGCShutterMin.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AGCGainHOri");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraBasicInfo.Value.nAGCGainMax.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AGCGainLOri");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraBasicInfo.Value.nAGCGainMin.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AWBEnable");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraBasicInfo.Value.fAWBEnable.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("更新相机基本信息 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				CCameraState? cameraState = null;
				try
				{
					cameraState = ISDKDevice.GetCameraState(this.m_DeviceHandle);
					if (cameraState.HasValue)
					{
						ParameterKey parameterKey = null;
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//Shutter");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraState.Value.nShutter.ToString();
						}
						// CurrentShutter is set even when the CamApp//Shutter key is missing. The
						// same holds for CurrentGrain and the R, G and B gains below.
						this.CurrentShutter = cameraState.Value.nShutter;
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//Gain");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraState.Value.nGain.ToString();
						}
						this.CurrentGrain = cameraState.Value.nGain;
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//GainR");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraState.Value.nGainR.ToString();
						}
						this.CurrentR = cameraState.Value.nGainR;
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//GainG");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraState.Value.nGainG.ToString();
						}
						this.CurrentG = cameraState.Value.nGainG;
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//GainB");
						if (parameterKey != null)
						{
							parameterKey.Value = cameraState.Value.nGainB.ToString();
						}
						this.CurrentB = cameraState.Value.nGainB;
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("GetCameraState 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo" + resultInfo.Message, new object[0]);
				}
				try
				{
					// A null array leaves all sixteen zone keys unchanged.
					int[] aeZone = ISDKDevice.GetAGCZone(this.m_DeviceHandle);
					if (aeZone != null)
					{
						// The loop runs i from 1 to 16 and reads index i - 1. If the array has
						// fewer than 16 elements, for example 12, zones 1 to 12 are written, then
						// i = 13 throws IndexOutOfRangeException. The catch at 176 logs it, and
						// zones 13 to 16 keep their old values. Elements past index 15 are
						// ignored.
						for (int i = 1; i <= 16; i++)
						{
							// The lambda captures i, but FirstOrDefault runs right away, so each
							// pass matches that pass's value. For example, i = 3 looks up
							// CamApp//AGCZone//AGC3.
							ParameterKey zone = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == string.Format("CamApp//AGCZone//AGC{0}", i));
							if (zone != null)
							{
								zone.Value = aeZone[i - 1].ToString();
							}
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("设置测光区域 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					int aeSceneMode = 0;
					// aeSceneMode starts at 0, but the key is written only when the call returns
					// true, so that 0 never reaches the parameter unless the SDK reports it.
					if (ISDKDevice.GetAEScene(this.m_DeviceHandle, ref aeSceneMode))
					{
						ParameterKey scene = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AGCScene");
						if (scene != null)
						{
							scene.Value = aeSceneMode.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("设置情景模式 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				CVideoState? videoState = null;
				try
				{
					// Each key in this block is clamped from below to its Min. Nothing is checked
					// against an upper bound.
					videoState = ISDKDevice.GetVideoState(this.m_DeviceHandle);
					if (videoState.HasValue)
					{
						ParameterKey parameterKey = null;
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//CVBSMode");
						if (parameterKey != null)
						{
							// Example: if Min is "0" and the device reports -1, the key gets "0".
							// If it reports 2, the key gets "2". If Min is not an integer string,
							// int.Parse throws, the catch at 244 runs, and the remaining video
							// keys are not updated.
							parameterKey.Value = (((videoState.Value.nCVBSDisplayMode >= int.Parse(parameterKey.Min))) ? videoState.Value.nCVBSDisplayMode.ToString() : parameterKey.Min);
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//JpegAutoCompressEnable");
						if (parameterKey != null)
						{
							parameterKey.Value = (((videoState.Value.fAutoJpegCompressEnable >= int.Parse(parameterKey.Min))) ? videoState.Value.fAutoJpegCompressEnable.ToString() : parameterKey.Min);
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//JpegExpectSize");
						if (parameterKey != null)
						{
							parameterKey.Value = (((videoState.Value.nJpegFileSize >= int.Parse(parameterKey.Min))) ? videoState.Value.nJpegFileSize.ToString() : parameterKey.Min);
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//JpegCompressRateHigh");
						if (parameterKey != null)
						{
							parameterKey.Value = (((videoState.Value.nJpegCompressMaxRate >= int.Parse(parameterKey.Min))) ? videoState.Value.nJpegCompressMaxRate.ToString() : parameterKey.Min);
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//JpegCompressRateLow");
						if (parameterKey != null)
						{
							parameterKey.Value = (((videoState.Value.nJpegCompressMinRate >= int.Parse(parameterKey.Min))) ? videoState.Value.nJpegCompressMinRate.ToString() : parameterKey.Min);
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//JpegCompressRate");
						if (parameterKey != null)
						{
							parameterKey.Value = (((videoState.Value.nJpegCompressRate >= int.Parse(parameterKey.Min))) ? videoState.Value.nJpegCompressRate.ToString() : parameterKey.Min);
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//TargetBitRate");
						if (parameterKey != null)
						{
							parameterKey.Value = (((videoState.Value.nH264BitRate >= int.Parse(parameterKey.Min))) ? videoState.Value.nH264BitRate.ToString() : parameterKey.Min);
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("更新视频基本信息 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				COSDInfo? osdInfo = null;
				try
				{
					// Channel 0 fills the Overlay//H264 keys. Channel 2 fills Overlay//H264Second
					// at 329, and channel 1 fills Overlay//JPEG at 387.
					osdInfo = ISDKDevice.GetOSDInfo(this.m_DeviceHandle, 0);
					if (osdInfo.HasValue)
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//Enable");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo.Value.fEnable.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//DateTime");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo.Value.fTimeStampEnable.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//String");
						if (parameterKey != null)
						{
							// The overlay text is stored as returned, without ToString, so a null
							// szText makes the key's Value null.
							parameterKey.Value = osdInfo.Value.szText;
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//Size");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo.Value.nFontSize.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//X");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo.Value.nPosX.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//Y");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo.Value.nPosY.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//R");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo.Value.nFontColorR.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//G");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo.Value.nFontColorG.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264//B");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo.Value.nFontColorB.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("更新H264字符叠加 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					int nRate = 0;
					// nRate keeps its initial 0 only when the call returns false, and in that case
					// the key is not touched.
					if (ISDKDevice.GetH264SecondBitRate(this.m_DeviceHandle, ref nRate))
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//TargetBitRateSecond");
						if (parameterKey != null)
						{
							parameterKey.Value = nRate.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("更新H264分辨率 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					COSDInfo? osdInfo2 = ISDKDevice.GetOSDInfo(this.m_DeviceHandle, 2);
					// Comparing a nullable struct with null is the same test as HasValue, used in
					// the first overlay block.
					if (osdInfo2 != null)
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//Enable");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.fEnable.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//DateTime");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.fTimeStampEnable.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//String");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.szText;
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//Size");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.nFontSize.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//X");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.nPosX.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//Y");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.nPosY.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//R");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.nFontColorR.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//G");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.nFontColorG.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//H264Second//B");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo2.Value.nFontColorB.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("更新第二路H264字符叠加 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					// This block does the same field-to-key copy as the two overlay blocks above,
					// with the JPEG paths.
					COSDInfo? osdInfo3 = ISDKDevice.GetOSDInfo(this.m_DeviceHandle, 1);
					if (osdInfo3 != null)
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//Enable");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.fEnable.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//DateTime");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.fTimeStampEnable.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//String");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.szText;
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//Size");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.nFontSize.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//X");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.nPosX.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//Y");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.nPosY.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//R");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.nFontColorR.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//G");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.nFontColorG.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "Overlay//JPEG//B");
						if (parameterKey != null)
						{
							parameterKey.Value = osdInfo3.Value.nFontColorB.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("更新MJPEG字符叠加 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				// firstValue and secondValue are shared by every I/O query below and are not reset between them.
				// When a query returns false, its fields are left untouched, but the next query
				// starts from the values the previous one left behind.
				int firstValue = 0;
				// Both values start at 0, but a key is written only after its query returns true.
				// So an initial 0 reaches a key only if the SDK writes it.
				int secondValue = 0;
				try
				{
					// The trigger input polarity fills firstValue here, but the next call overwrites it
					// before use.
					if (ISDKDevice.GetTGIO(this.m_DeviceHandle, ref firstValue))
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//CaptureEdge");
						if (parameterKey != null)
						{
							// The value is copied into CaptureEdge right away, before GetF1IO can
							// reuse firstValue.
							parameterKey.Value = firstValue.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("GetTGIO 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					// firstValue goes to the trigger output normal status and secondValue to the
					// capture sync output type. The next two queries use the same two-value
					// pattern for the LED and ALM keys.
					if (ISDKDevice.GetF1IO(this.m_DeviceHandle, ref firstValue, ref secondValue))
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "HvDsp//Trigger//TriggerOutNormalStatus");
						if (parameterKey != null)
						{
							parameterKey.Value = firstValue.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//CaptureSynOutputType");
						if (parameterKey != null)
						{
							parameterKey.Value = secondValue.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("GetF1IO 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					// Both keys are written only from this call's results when it returns true. On
					// false, the values left from GetF1IO stay in the variables but are not copied
					// to these keys.
					if (ISDKDevice.GetEXPIO(this.m_DeviceHandle, ref firstValue, ref secondValue))
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//LEDPolarity");
						if (parameterKey != null)
						{
							parameterKey.Value = firstValue.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//LEDOutputType");
						if (parameterKey != null)
						{
							parameterKey.Value = secondValue.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("GetEXPIO 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					if (ISDKDevice.GetALMIO(this.m_DeviceHandle, ref firstValue, ref secondValue))
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//ALMPolarity");
						if (parameterKey != null)
						{
							parameterKey.Value = firstValue.ToString();
						}
						parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//ALMOutputType");
						if (parameterKey != null)
						{
							parameterKey.Value = secondValue.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("GetALMIO 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					// Single-value queries such as this one and the one at 552 overwrite only
					// firstValue, so secondValue still holds the ALM output type going into
					// GetH264Resolution.
					if (ISDKDevice.GetAWBWorkMode(this.m_DeviceHandle, ref firstValue))
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AWBWorkMode");
						if (parameterKey != null)
						{
							parameterKey.Value = firstValue.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("GetAWBWorkMode 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				try
				{
					if (ISDKDevice.GetAutoControlCammeraEnable(this.m_DeviceHandle, ref firstValue))
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//AutoControlAll");
						if (parameterKey != null)
						{
							parameterKey.Value = firstValue.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("GetAutoControlCammeraEnable 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo " + resultInfo.Message, new object[0]);
				}
				try
				{
					// Reuses secondValue, so a false return here leaves whatever the earlier EXP or ALM
					// reads stored in it. That value is never written, because the key is only
					// touched on success.
					if (ISDKDevice.GetH264Resolution(this.m_DeviceHandle, ref secondValue))
					{
						ParameterKey parameterKey = this.Parameters.FirstOrDefault((ParameterKey r) => r.Path == "CamApp//Resolution");
						if (parameterKey != null)
						{
							// The initial "1" is always replaced by one of the branches below. It
							// only matters if the branches change.
							string value = "1";
							// The line count is mapped to a setting index: 1080 gives "0", 720
							// gives "1", 540 gives "3", and any other value, for example 480,
							// gives "-1". No value produces "2".
							if (secondValue == 1080)
							{
								value = "0";
							}
							else
							{
								if (secondValue == 720)
								{
									value = "1";
								}
								else
								{
									if (secondValue == 540)
									{
										value = "3";
									}
									else
									{
										value = "-1";
									}
								}
							}
							parameterKey.Value = value;
						}
					}
				}
				catch (Exception ex)
				{
					this.NotifyResult = string.Format("GetH264Resolution 异常:{0}", ex.Message);
					resultInfo = new ResultInfo(true, this.NotifyResult);
					LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
				}
				// Every entry is saved, including keys that no query matched and keys whose query
				// failed, so their earlier values are stored again. If SaveParameterKey throws,
				// the outer catch at 616 runs and the entries after it are not saved.
				foreach (ParameterKey parameterKey in this.Parameters)
				{
					parameterKey.SaveParameterKey();
				}
				// This replaces any error ResultInfo set by the per-query catch blocks, so a run
				// with failed queries still returns the completion message.
				resultInfo = new ResultInfo(true, "获取设备信息完成.");
			}
			catch (Exception ex)
			{
				// This message is both returned and kept in NotifyResult. It covers failures
				// outside the individual query blocks, such as during saving.
				this.NotifyResult = string.Format("获取设备参数 异常:{0}", ex.Message);
				resultInfo = new ResultInfo(true, this.NotifyResult);
				LogToolsEx.Error2File(CorythosaurusDevice.LOGFILE, "RefreshDeviceInfo:" + resultInfo.Message, new object[0]);
			}
			return resultInfo;
		}
	}
}
