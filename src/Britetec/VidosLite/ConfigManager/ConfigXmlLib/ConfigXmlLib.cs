/*
 * Handlers in this part of ConfigXmlLib are bound to configuration-page events by the suffix after
 * the double underscore: OnGuiAction handlers write edited values back to the device, and
 * OnValuesReceived and OnValuesReceivedCtrl handlers derive enabling, visibility, value maps and
 * text from freshly loaded values. Values are read and written through base-class accessors keyed
 * by parameter paths or by CID. Several handlers delegate shared logic by name through ExecMethod,
 * for example to OnDayNightModeChanged or RotateRegionImage, so those helpers run both after a
 * load and after a user edit. The usual write path is Set, then Save, then Reload of the affected
 * control or page.
 */
using System.Windows.Forms;

namespace Britetec.VidosLite.ConfigManager.ConfigXmlLib
{
  public partial class ConfigXmlLib : ConfigXmlLibBase
  {
    /// <summary>
    /// Stores TOUR_PERIOD and then reloads the current control through CID; most single-value
    /// OnGuiAction handlers below repeat this Save-then-Reload pair.
    /// </summary>
    void HK_AC8494934E28BF86A9FE54C3FAC67668F9A757E3__OnGuiAction()
    {
      Save("TOUR_PERIOD");
      Reload(CID);
    }
    void HK_7FA2852780F52176FD0775A66EFD490AB3FF25D4__OnGuiAction()
    {
      Save("TRACKER");
      Reload(CID);
    }
    void HK_76674D21E340732F56C5253D8FFB48898D197657__OnGuiAction()
    {
      // Unlike its neighbours, this handler saves CAMERA_HEIGHT without reloading anything
      // afterwards.
      Save("CAMERA_HEIGHT");
    }
    void HK_FEE83DF3EBF8C497A3EE34714D283D2B54C88737__OnGuiAction()
    {
      Save("ORIENTATION");
      Reload(CID);
    }
    void HK_22C9FDE4A82E1249F4E68E5D74FB927118602F5C__OnGuiAction()
    {
      // One control value is split into two parameters: 0 sets only TRACKER_TIMEOUT to 0, and any
      // other value n sets TRACKER_TIMEOUT to 1 and TRACKER_PERIOD to n-1. For example, Value 5
      // gives TRACKER_TIMEOUT 1 and TRACKER_PERIOD 4.
      if (ConvertToInt32(Value) == 0)
      {
        Set(0, "TRACKER_TIMEOUT");
      }
      else
      {
        Set(1, "TRACKER_TIMEOUT");
        Set(ConvertToInt32(Value) - 1, "TRACKER_PERIOD");
      }
      // The control's own changed flag is cleared because its value is stored only through the two
      // derived parameters saved next, not under CID itself.
      SetChanged(false, CID);
      Save("TRACKER_TIMEOUT", "TRACKER_PERIOD");
      Reload("PAGE");
    }
    void HK_66DD633440A807BCA964FFE6A5E86963C72BBC30__OnGuiAction()
    {
      Save("BAUDRATE");
      Reload(CID);
    }
    void HK_D666E6BC483B4ACFCDFDDB786DE3094BED2DD65F__OnGuiAction()
    {
      Save("AUTOBAUD");
      Reload(CID);
    }
    void HK_3EA527C830F2F30FFC4BC276D9FD993D5AE15CB4__OnGuiAction()
    {
      Save("AUDIO_BIPHASE_SELECT");
      Reload(CID);
    }
    void HK_FB7E67389A43063CF7B900DC37841FCD4096DB8F__OnGuiAction()
    {
      // The four commands are sent in the listed order, and only when the user confirms with Yes;
      // a No answer does nothing.
      if (ShowDialog("MessageBox", tr("Are you sure you want to reset the device to the factory defaults? All current settings will be lost."), tr("Warning"), "YesNo", "Warning") == DialogResult.Yes)
      {
        Send("bicom:0002000080us",
          "bicom:0004000080us",
          "bicom:0006000080us",
          "bicom:000A000080us");
        ShowDialog("MessageBox", tr("Please wait while the device is initializing..."), tr("Information"), "OK", "Information");
      }
    }
    void HK_F3CA718A200412C317F2EED7D99741C6FC043A33__OnGuiAction()
    {
      Save("NightSense");
      Reload("NightSense");
    }
    void HK_0ACE80DEBC81DE0777D2E87A1E0D3426A61DEBDD__OnGuiAction()
    {
      Save("CAMERA_LOCKING_VPHASE");
      Reload(CID);
    }
    void HK_7A7D261308A2161A3C4E7F795A451188379205C2__OnGuiAction()
    {
      Save("DEVICE_OSD_FEEDBACK");
      Reload(CID);
    }
    void HK_FB6C8B324A90C0522E8FD5C64DE01152B7D4BE1A__OnGuiAction()
    {
      // When the RCPP protocol flag is set, the Settings.html page is opened under the device URL;
      // otherwise the bare device URL is opened.
      if (ConvertToBool(GetSysVal("$support_protocol_rcpp")))
      {
        OpenInBrowser(GetSysVal("$device_http_url"), "Settings.html");
      }
      else
      {
        OpenInBrowser(GetSysVal("$device_http_url"));
      }
    }
    void HK_B46A7EE4A29DEB7155C44E99E6A615F051803B87__OnValuesReceived()
    {
      // Each of these handlers copies a device maximum into a control's maximum. The first one
      // targets CID, and the others target explicit InputLevel or OutputLevel paths.
      string val = Get("CONF_AUDIO_INPUT_MAX_1");
      SetMax(val, CID);
    }
    void HK_48179E5C3653CE31767BE69EA87E506EF8904207__OnValuesReceived()
    {
      string val = Get("CONF_AUDIO_INPUT_MAX_2");
      SetMax(val, "InputLevel/2");
    }
    void HK_3948FF47F2D3DB7EDAC78FCA0C7826E27330055D__OnValuesReceived()
    {
      string val = Get("CONF_AUDIO_INPUT_MAX_3");
      SetMax(val, "InputLevel/3");
    }
    void HK_338F7B6E272645ACFFFCC447E9784DE067D26658__OnValuesReceived()
    {
      string val = Get("CONF_AUDIO_INPUT_MAX_4");
      SetMax(val, "InputLevel/4");
    }
    void HK_21AE5DE08EFA8D259646CED5CDD9B0374663725E__OnValuesReceived()
    {
      string val = Get("CONF_AUDIO_OUTPUT_MAX");
      SetMax(val, "OutputLevel");
    }
    void HK_E7EC1922729E56753B8EFA718C9AF5D9B5803F59__OnGuiAction()
    {
      // Resets all three picture values to 128 each, saves them together, and reloads the sibling
      // PICTURE_SETTINGS_GENERIC_CAMERA node.
      Set(128, "Brightness", "Contrast", "Saturation");
      Save("Brightness", "Contrast", "Saturation");
      Reload("../PICTURE_SETTINGS_GENERIC_CAMERA");
    }
    void HK_643EAD534B7414AB656CE2923C13EA0684265E68__OnValuesReceived()
    {
      // Resolution value maps for both streams come from a single list. The I-frame distance maps
      // are built with identical arguments except for the per-stream FrameRate path, so each
      // stream's map follows its own frame rate.
      string stringSet = SdVideoResolutions("wd");
      SetAttribute(stringSet, "valuemap", "1/Resolution", "2/Resolution");

      string iframeset = GetIFrameDistnaceMap("", "CONF_VIN_BASE_FRAMERATE", "1/FrameRate", "CONF_VIN_FORMAT", null, 30);
      SetAttribute(iframeset, "valuemap", "1/IFrameDistance");

      iframeset = GetIFrameDistnaceMap("", "CONF_VIN_BASE_FRAMERATE", "2/FrameRate", "CONF_VIN_FORMAT", null, 30);
      SetAttribute(iframeset, "valuemap", "2/IFrameDistance");
    }
    void HK_2508FE91C00143EB923D508E78B9B691931824F3__OnValuesReceivedCtrl()
    {
      // disable controls when Shutter Mode is set to auto
      if (IsLoaded(CID))
      {
        // The three exposure controls are enabled only when the value is 0, and any other value
        // disables them. Nothing changes while the control is not loaded.
        bool enable = GetInt(CID) == 0;
        Enable(enable, "ManualSensorIntegrationTime", "ManualSensorGain", "PirisFnumber");
      }
    }

    void HK_36DA1D1ED5D6CE72A43C2A9EBFC61C068279978A__OnValuesReceivedCtrl()
    {
      // disable controls when IR Mode is disabled or white light
      if (IsLoaded(CID))
      {
        // The illuminator mode control is enabled only for values 1 and 2; every other value
        // disables it.
        bool enable = GetInt(CID) == 1 || GetInt(CID) == 2;
        Enable(enable, @"/Illuminator/IR/Mode");
      }
    }

    void HK_517972480A76BEE404AD84958AD897F3609140AA__OnGuiAction()
    {
      // Sends 1 to the command, then reloads the ZoomFocus node with 1000 as the first Reload
      // argument.
      SendVal(1, "bicom:000401C902us", false);

      Reload(1000, "../ZoomFocus");
    }

    void HK_5540D168911326EE8697937BAFC7DA61903E7CBE__OnValuesReceivedCtrl()
    {
      // disable RGain and BGain controls when White Balancing Mode is set to Auto Hold
      if (IsLoaded(CID))
      {
        // RGain and BGain are enabled only when the mode value is 5.
        bool enable = (GetInt(CID) == 5);
        Enable(enable, "RGain", "BGain");
      }
    }

    void HK_0C7027089324FC5EFB21C83B30BB78B2353DAA34__OnValuesReceived()
    {
      // Folds BANDING_MODE and MAINS_FREQUENCY into the single FrequencyCompensation/Mode control.
      // Mixed banding values show the multiple-value state. Banding 0 shows the mains frequency,
      // or the multiple-value state if that is mixed. Any other banding value shows 2. For
      // example, banding 0 with mains 1 shows 1. The OnGuiAction handler further down performs the
      // reverse mapping.
      if (MultipleValue("BANDING_MODE"))
      {
        SetMultipleValue("FrequencyCompensation/Mode");
      }
      else if (GetInt("BANDING_MODE") == 0)
      {
        if (MultipleValue("MAINS_FREQUENCY"))
        {
          SetMultipleValue("FrequencyCompensation/Mode");
        }
        else
        {
          string val = Get("MAINS_FREQUENCY");
          Set(val, "FrequencyCompensation/Mode");
        }
      }
      else
      {
        Set(2, "FrequencyCompensation/Mode");
      }
      ExecMethod("", "OnExposureChanged");

      ExecMethod("OnDayNightModeChanged");

      // PIrisFStop is enabled only when PIrisMode is 0, and IrisPriority only when PIrisMode is 1.
      // Each one is touched only if it is loaded.
      if (IsLoaded("PIrisFStop"))
      {
        bool enable = GetInt("PIrisMode") == 0;
        Enable(enable, "PIrisFStop");
      }
      if (IsLoaded("IrisPriority"))
      {
        bool enable = GetInt("PIrisMode") == 1;
        Enable(enable, "IrisPriority");
      }
    }
    void HK_A8AEAFAE969173A832728998AA754624CF42A428__OnExposureChanged()
    {
      bool enable = GetInt("Mode") == 0;
    }
    void HK_1BC96B7FDAE44DE296EA1DF64D90FB9FD3387313__OnDayNightModeChanged()
    {
      // Leaves the thresholds untouched when DayNight/Mode does not exist. Otherwise both
      // thresholds are enabled only when the mode is 2, and each is set only if it exists.
      bool isAuto;

      if (!Exists("DayNight/Mode"))
      {
        return;
      }
      else isAuto = GetInt("DayNight/Mode") == 2;

      if (Exists("DayNight/Threshold")) Enable(isAuto, "DayNight/Threshold");

      if (Exists("DayNight/SwitchBackThreshold")) Enable(isAuto, "DayNight/SwitchBackThreshold");
    }

    void HK_A8B6CA293CC07CCAA66854936774B639497BB2E3__OnGuiAction()
    {
      // Reverse of the FrequencyCompensation mapping: "2" writes BANDING_MODE 1 and leaves
      // MAINS_FREQUENCY as stored, while any other value writes BANDING_MODE 0 and stores the
      // value as the mains frequency. Both parameters are saved together.
      string val = Get(CID);

      // ColorConversionAsGrayscale is reusing the BandingMode value "2"
      if (val == "2")
      {
        Set(1, "BANDING_MODE");
      }
      else
      {
        Set(0, "BANDING_MODE");
        Set(val, "MAINS_FREQUENCY");
      }

      Save("MAINS_FREQUENCY", "BANDING_MODE");
      Reload("");
    }

    void HK_9E50FA4F2C9AFAB1513788DEF6BACDBE0C2DDC74__OnGuiAction()
    {
      ExecMethod("", "OnExposureChanged");
    }

    void HK_0B0B501664711CE81DE366D4F59EFF2398477021__OnGuiAction()
    {
      // The day/night enabling runs before the save, so the threshold controls follow the newly
      // chosen mode right away.
      ExecMethod("", "OnDayNightModeChanged");

      Save(CID);
      Reload("");
    }

    void HK_7A2531E033C34B2974956868E12B5C2C890E5331__OnValuesReceived()
    {
      SetValueMap(GetValueMap("HighDynamicRange"), "HighDynamicRange");
      // Relabels Defog/Mode as "Defog" only when that parameter exists and ContainsProductID(89)
      // is true.
      if (Exists("Defog/Mode")
        && ContainsProductID(89)
         )
      {
        SetLabel("Defog", "Defog/Mode");
      }
    }

    void HK_819E3A47A64CA908C4AB9A455110210EA5E85F04__OnValuesReceived()
    {
      // Mixed Mode values, or a loaded Mode of 0, disable intensity and hide the region image.
      // Otherwise intensity stays enabled, and the region image is hidden when RegionalIntensity
      // is 0 or not loaded.
      bool intensityVis = true;
      bool regionImgVis = true;

      if (MultipleValue("Mode"))
      {
        // Illuminator Mode may be set to different values
        intensityVis = false;
        regionImgVis = false;
      }
      else if (IsLoaded("Mode") && GetInt("Mode") == 0 /* disabled */)
      {
        intensityVis = false;
        regionImgVis = false;
      }
      else if (IsLoaded("RegionalIntensity"))
      {
        if (GetInt("RegionalIntensity") == 0) regionImgVis = false;
      }
      else regionImgVis = false;

      Enable(intensityVis, "Intensity", "RegionalIntensity");
      Visible(regionImgVis, "RegionImage", "IntensityLevel/1", "IntensityLevel/2", "IntensityLevel/3", "IntensityLevel/4", "IntensityLevel/5");

      bool generalInfoVis = false;
      // IRInfo and LensRotation are shown only when five regions are reported and
      // ContainsProductID(88, 101) is true.
      if (IsLoaded("IlluminatorNumberOfRegions")
       && GetInt("IlluminatorNumberOfRegions") == 5
       && ContainsProductID(88, 101)
         )
      {
        generalInfoVis = true;
      }
      Visible(generalInfoVis, "IRInfo", "LensRotation");

      string val = "";

      // Product 101 takes precedence over the mirror flag. The two other layouts differ only in
      // which of regions 3 and 5 sits left or right.
      if (ContainsProductID(101))
      {
        val = "RegionsV_b=1,bl=2,tl=3,tr=4,br=5";
      }
      else if (GetSysValBool("$mirrorenabled"))
      {
        val = "Regions_t=2,l=5,c=1,r=3,b=4";
      }
      else
      {
        val = "Regions_t=2,l=3,c=1,r=5,b=4";
      }

      if (!string.IsNullOrEmpty(val))
      {
        SetAttribute(val, "overlay", "RegionImage");
        // Rotation runs after the overlay is replaced, so the new overlay gets the current lens
        // rotation.
        ExecMethod("", "RotateRegionImage");
      }

      // is illuminator module detectable?
      bool illuminatorIsConnected = false;

      // The info text is built only when the board type is loaded and non-empty. An unlisted board
      // type leaves just the prefix.
      if (IsLoaded("IlluminatorBoardType") && !ValueIsNullOrEmpty("IlluminatorBoardType"))
      {
        illuminatorIsConnected = true;

        string str = "Illuminator module: ";
        switch (GetInt("IlluminatorBoardType"))
        {
          case 0:
            str += tr("Long range IR, 850nm, wide beam");
            break;
          case 1:
            str += tr("Invisible IR, 940nm, wide beam");
            break;
          case 2:
            str += tr("White light, wide beam");
            break;
          case 3:
            str += tr("Long range IR, 850nm, tele beam");
            break;
          case 4:
            str += tr("Invisible IR, 940nm, tele beam");
            break;
          case 5:
            str += tr("White light, tele beam");
            break;
          case 0xFFFE:
            str += tr("Incompatible illuminator installed");
            break;
          case 0xFFFF:
            str += tr("No illuminator installed");
            break;
        }

        if (!string.IsNullOrEmpty(str))
        {
          Set(str, "IlluminatorBoardTypeInfo");
        }
      }

      // show message when Illuminator was deactivated due to plugged WLAN dongle
      if (Exists("CONF_USB_PORT_PLUG_STATUS") && GetInt("CONF_USB_PORT_PLUG_STATUS") > 0)
      {
        illuminatorIsConnected = true;
        Set(tr("Illumination is disabled when WLAN dongle is inserted."), "IlluminatorBoardTypeInfo");
      }

      // The info line is hidden when neither the board-type branch nor the USB branch ran.
      Visible(illuminatorIsConnected, "IlluminatorBoardTypeInfo");
    }

    void HK_FF9CA1C6D44E495C339F1389A3751021A561D091__RotateRegionImage()
    {
      // Does nothing until LensRotation is loaded. Product 101 rotates the overlay, and other
      // devices rotate the image, using the same angle.
      if (!IsLoaded("LensRotation")) return;

      if (ContainsProductID(101))
      {
        SetAttribute(Get("LensRotation"), "RotateOverlayAngle", "RegionImage");
      }
      else
      {
        SetAttribute(Get("LensRotation"), "RotateImageAngle", "RegionImage");
      }
    }

    void HK_E1C1219B60E1D55C4AF3707B665DC469E6262322__OnValuesReceivedCtrl()
    {
      ExecMethod("", "RotateRegionImage");
    }

    void HK_49F4865249A35DDCBDD3E88C0B880F15B4B1C20F__OnGuiAction()
    {
      // The value is sent directly with a command instead of Save, so the changed flag is cleared
      // first. The rotation is then re-applied for the new value.
      SetChanged(false, CID);

      SendVal(Value, "rcpp:0D120430n0", false);

      ExecMethod("", "RotateRegionImage");
    }

    void HK_9491515CE337D230D6420C5687CC3808550EA4E6__OnLoad()
    {
      SetAttribute(
        "/singlepage.htm?mode=cm#page_cam_illuminator",
        "path", "webview"
        );
    }

    void HK_5BD23E57DB7EC996443466EA0925AE55CE509A55__OnLoad()
    {
      // When FwVersionBE(2336) is true, the webview path carries mode=cm; otherwise the plain
      // singlepage path is used. The next handler repeats this choice.
      if (FwVersionBE(2336))
      {
        SetAttribute(
          "/singlepage.htm?mode=cm#page_livestatistics",
          "path", "webview"
          );
      }
      else
      {
        SetAttribute(
          "/singlepage.htm#page_livestatistics",
          "path", "webview"
          );
      }
    }

    void HK_A4F0A68D164CE98F605BE1AE575EBACA3D0C10A6__OnLoad()
    {
      if (FwVersionBE(2336))
      {
        SetAttribute(
          "/singlepage.htm?mode=cm#pixel_counter",
          "path", "webview"
          );
      }
      else
      {
        SetAttribute(
          "/singlepage.htm#pixel_counter",
          "path", "webview"
          );
      }
    }

    void HK_3E6DAFF5BEE45DF5F6F72790D37B1264EC4F0EBA__OnGuiAction()
    {
      string line = GetSelectedVideoLine();
      // Nothing opens when no video line is selected; the line is passed as a query parameter.
      if (string.IsNullOrEmpty(line)) return;

      OpenInBrowser(GetSysVal("$device_http_url"), "backfocus.htm?line=" + line);
    }

    void HK_55AB21968D97F2043DE7E5B23C137DBFF91031B4__OnValuesReceived()
    {
      string tooltipString = GetTooltipStringRestoreSettings();
      SetAttribute(tooltipString, "tooltiptext", "RestoreSettings");

      tooltipString = GetTooltipStringFactoryDefault();
      SetAttribute(tooltipString, "tooltiptext", "FactoryDefault");

      // The camera LED value map is applied only when that parameter exists. The USB status and
      // blurring-colour helpers run after the tooltips are set.
      if (Exists("Initialization/CameraLED"))
      {
        SetValueMap(GetValueMap("rcpp:09A60130n"), "Initialization/CameraLED");
      }

      ExecMethod("ShowUsbStatus");

      ExecMethod("ShowHideBlurringColorCtrl");
    }

    void HK_BDA23FE342F227C526C7314E9F1B71C5D33223C3__ShowUsbStatus()
    {
      // Returns early on devices reporting zero external USB ports. If the port is disabled the
      // status line is hidden; otherwise plug status 0, 1 or 2 selects the text, and any other
      // status leaves the text unchanged.
      if (GetSysValInt("$DevCap.NumberOfExternalUsbPorts") == 0) return;

      if (GetInt("Initialization/UsbPort") == 0) // USB_PORT_DISABLED
      {
        Visible(false, "Initialization/InfoUsbPortStatus");
      }
      else
      {
        Visible(true, "Initialization/InfoUsbPortStatus");

        switch (GetInt("CONF_USB_PORT_PLUG_STATUS"))
        {
          case 0:
            Set("No supported USB device detected", "Initialization/InfoUsbPortStatus");
            break;
          case 1:
            Set("Unsupported USB device detected", "Initialization/InfoUsbPortStatus");
            break;
          case 2:
            Set("WLAN device detected", "Initialization/InfoUsbPortStatus");
            break;
        }
      }
    }

    /// <summary>
    /// Same visibility rules as the earlier illuminator handler, but without IsLoaded checks, with
    /// eight intensity levels, and with the overlay set without a target path.
    /// </summary>
    void HK_841A58162BC348E4E4D6DDDFED67482C379A9898__OnValuesReceived()
    {
      bool intensityVis = true;
      bool regionImgVis = true;

      if (MultipleValue("Mode"))
      {
        // Illuminator Mode may be set to different values
        intensityVis = false;
        regionImgVis = false;
      }
      else if (GetInt("Mode") == 0) // Disabled mode
      {
        intensityVis = false;
        regionImgVis = false;
      }
      else if (GetInt("RegionalIntensity") == 0) regionImgVis = false;

      Enable(intensityVis, "Intensity", "RegionalIntensity");
      Visible(regionImgVis, "Image", "IntensityLevel/1", "IntensityLevel/2", "IntensityLevel/3",
                            "IntensityLevel/4", "IntensityLevel/5", "IntensityLevel/6",
                            "IntensityLevel/7", "IntensityLevel/8");

      string str = "";
      if (GetSysValBool("$mirrorenabled"))
      {
        str = "Regions_t2l5c1r3b4";
      }
      else
      {
        str = "Regions_t2l3c1r5b4";
      }

      SetAttribute(str, "overlay");
    }

    void HK_C411163FE8F6170CF3877D7D51804577F8C644D1__OnValuesReceived()
    {
      const int WBMODE_SODIUM_HOLD = 5;
      const int WBMODE_SODIUM_AUTO = 7;
      const int WBMODE_SODIUM_BASIC_HOLD = 8;

      // Mixed modes map to -1, which leaves every flag false and so hides both the RGB and the
      // sodium sliders.
      int whiteBalanceMode = MultipleValue("WhiteBalance/Mode") ? -1 : GetInt("WhiteBalance/Mode");

      bool wbSodiumSlidebarVis = false;
      bool manualRGBSlidebarVis = false;
      bool sodiumRegionsVis = false;
      bool wbSodiumSlidebarEnable = false;

      // Mode 5 shows and enables RGain and BGain. Mode 7 shows the sodium levels but leaves them
      // disabled. Mode 8 shows and enables the sodium levels. Any other mode shows RGain and BGain
      // but disables them.
      switch (whiteBalanceMode)
      {
        case -1:
          break;
        case WBMODE_SODIUM_HOLD:
          wbSodiumSlidebarVis = true;
          manualRGBSlidebarVis = true;
          break;
        case WBMODE_SODIUM_AUTO:
          manualRGBSlidebarVis = false;
          wbSodiumSlidebarEnable = true;
          break;
        case WBMODE_SODIUM_BASIC_HOLD:
          manualRGBSlidebarVis = false;
          sodiumRegionsVis = true;
          wbSodiumSlidebarEnable = true;
          break;
        default:
          manualRGBSlidebarVis = true;
          break;
      }
      Enable(wbSodiumSlidebarVis, "WhiteBalance/RGain", "WhiteBalance/BGain");
      Visible(manualRGBSlidebarVis, "WhiteBalance/RGain", "WhiteBalance/BGain");

      Enable(sodiumRegionsVis, "WBSodiumRedLevel", "WBSodiumBlueLevel");
      // A WhiteBalanceMode capability of 4 or more hides the sodium levels whatever the mode.
      if (GetSysValInt("$DevCap.BiComDeviceCapabilities.WhiteBalanceMode") >= 4)
      {
        wbSodiumSlidebarEnable = false;
      }
      Visible(wbSodiumSlidebarEnable, "WBSodiumRedLevel", "WBSodiumBlueLevel");
    }

    void HK_85F19C2AAAA416D5FB67588A2E8039DBC23F9776__OnValuesReceived()
    {
      ExecMethod("EnableShutterTime");
      ExecMethod("UpdateShutterTime");

      // Exactly one gain group is enabled: a nonzero AGC enables MaxGain and AEResponseSpeed, and
      // 0 enables FixedGain.
      int agc = GetInt("AGC");
      Enable(agc != 0, "MaxGain", "AEResponseSpeed");
      Enable(agc == 0, "FixedGain");

      if (MultipleValue("NIGHT_MODE_SHUTTER"))
      {
        SetMultipleValue("DayNight/SwitchBackThreshold");
      }
      else
      {
        int nightModeShutter = GetInt("NIGHT_MODE_SHUTTER");   // value depends on Exp (shutter & mag)
        // Maps the shutter value to a threshold by range: below -7 gives -11, -7 to 0 gives -3, 1
        // to 8 gives 4, and 9 or more gives 12. For example, -8 gives -11, 0 gives -3 and 9 gives
        // 12, so the initial 12 is always overwritten.
        int switchBackThreshold = 12;
        if (nightModeShutter < -7) switchBackThreshold = -11;
        else
        {
          if (nightModeShutter < 1) switchBackThreshold = -3;
          else
          {
            if (nightModeShutter < 9) switchBackThreshold = 4;
            else switchBackThreshold = 12;
          }
        }

        Set(switchBackThreshold, "DayNight/SwitchBackThreshold");
      }
    }
  }
}
