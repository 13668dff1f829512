// Stand-in for ConfigXmlLibBase, the configuration-page host's base class of ConfigXmlLib (the host
// program is not part of this suite). Written from the calls in ConfigXmlLib.cs: the page's controls
// and the camera's values live in memory; Save and Send record what would go to the camera; the
// host fires handlers (HK_<key>__<event>) by key and event, ExecMethod finds one by its name.
// ShowDialog answers from Answer instead of opening a window; OpenInBrowser records the address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Britetec.VidosLite.ConfigManager.ConfigXmlLib
{
    public class ConfigXmlLibBase
    {
        public class Ctrl
        {
            public string Id, Value;
            public bool Loaded, Changed, Multiple, Enabled = true, Visible = true;
            public readonly Dictionary<string, string> Attributes = new Dictionary<string, string>();
        }

        readonly Dictionary<string, Ctrl> controls = new Dictionary<string, Ctrl>();
        public readonly Dictionary<string, string> Camera = new Dictionary<string, string>();
        public readonly Dictionary<string, string> SysVals = new Dictionary<string, string>();
        public readonly List<string> Saved = new List<string>(), Sent = new List<string>(), Dialogs = new List<string>(), Opened = new List<string>();
        public readonly List<int> ProductIDs = new List<int>();
        public int FwVersion;
        public string SelectedVideoLine;
        public DialogResult Answer = DialogResult.No;

        protected string CID { get; private set; }
        protected string Value { get; private set; }

        static string Key(string id) => id == "PAGE" ? "" : id.TrimStart('.', '/');

        // A control of the page by id (added when new).
        public Ctrl this[string id]
        {
            get
            {
                Ctrl c;
                if (!controls.TryGetValue(Key(id), out c)) controls[Key(id)] = c = new Ctrl { Id = Key(id) };
                return c;
            }
        }

        // A value arrives from the camera.
        public void Receive(string id, string value)
        {
            Camera[Key(id)] = value;
            this[id].Loaded = true;
            Reload(id);
        }

        // The host's event on control cid ("": the page); a value given is the user's input into that control.
        public void Fire(string key, string evt, string cid = "", string value = null)
        {
            if (value != null) { this[cid].Value = value; this[cid].Changed = true; }
            CID = cid;
            Value = value ?? Get(cid);
            GetType().GetMethod("HK_" + key + "__" + evt, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        // Controls named by ids ("" or "PAGE": all; a group: the controls under it; none: the current one).
        IEnumerable<Ctrl> Find(string[] ids)
        {
            foreach (string id in ids.Length == 0 ? new[] { CID } : ids)
            {
                string k = Key(id);
                foreach (Ctrl c in controls.Values.ToList())
                    if (k == "" || c.Id == k || c.Id.StartsWith(k + "/")) yield return c;
            }
        }

        protected void ExecMethod(string name) =>
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name.StartsWith("HK_") && m.Name.EndsWith("__" + name))?.Invoke(this, null);
        protected void ExecMethod(string scope, string name) => ExecMethod(name);

        protected void Save(params string[] ids)
        {
            foreach (Ctrl c in Find(ids)) { Camera[c.Id] = c.Value; Saved.Add(c.Id + "=" + c.Value); c.Changed = false; }
        }
        protected void Reload(params string[] ids)
        {
            foreach (Ctrl c in Find(ids))
            {
                string v;
                if (Camera.TryGetValue(c.Id, out v)) { c.Value = v; c.Loaded = true; }
                c.Changed = false;
            }
        }
        // The host reloads after delayMs; the stand-in reloads at once.
        protected void Reload(int delayMs, params string[] ids) => Reload(ids);
        protected void Send(params string[] commands) => Sent.AddRange(commands);
        protected void SendVal(object value, string command, bool flag) => Sent.Add(command + "=" + Convert.ToString(value, CultureInfo.InvariantCulture));

        protected void Set(object value, params string[] ids)
        {
            foreach (Ctrl c in Find(ids)) { c.Value = Convert.ToString(value, CultureInfo.InvariantCulture); c.Changed = true; }
        }
        protected void SetChanged(bool changed, params string[] ids) { foreach (Ctrl c in Find(ids)) c.Changed = changed; }
        protected void Enable(bool enable, params string[] ids) { foreach (Ctrl c in Find(ids)) c.Enabled = enable; }
        protected void Visible(bool visible, params string[] ids) { foreach (Ctrl c in Find(ids)) c.Visible = visible; }
        protected void SetMultipleValue(params string[] ids) { foreach (Ctrl c in Find(ids)) c.Multiple = true; }
        protected void SetAttribute(string value, string attribute, params string[] ids) { foreach (Ctrl c in Find(ids)) c.Attributes[attribute] = value; }
        protected void SetMax(string max, params string[] ids) => SetAttribute(max, "max", ids);
        protected void SetValueMap(string map, params string[] ids) => SetAttribute(map, "valuemap", ids);
        protected void SetLabel(string label, params string[] ids) => SetAttribute(label, "label", ids);

        protected bool Exists(string id) => controls.ContainsKey(Key(id));
        protected bool IsLoaded(string id) => Exists(id) && this[id].Loaded;
        protected bool MultipleValue(string id) => Exists(id) && this[id].Multiple;
        protected string Get(string id) => Exists(id) ? this[id].Value : null;
        protected int GetInt(string id) => ConvertToInt32(Get(id));
        protected bool ValueIsNullOrEmpty(string id) => string.IsNullOrEmpty(Get(id));
        // A control's value map, or for a device address (rcpp:...) the map the camera gives.
        protected string GetValueMap(string id)
        {
            string v;
            return Exists(id) && this[id].Attributes.TryGetValue("valuemap", out v) ? v : Camera.TryGetValue(id, out v) ? v : null;
        }

        protected string GetSysVal(string key) { string v; return SysVals.TryGetValue(key, out v) ? v : null; }
        protected int GetSysValInt(string key) => ConvertToInt32(GetSysVal(key));
        protected bool GetSysValBool(string key) => ConvertToBool(GetSysVal(key));
        protected bool ContainsProductID(params int[] ids) => ids.Any(ProductIDs.Contains);
        protected bool FwVersionBE(int version) => FwVersion >= version;
        protected string GetSelectedVideoLine() => SelectedVideoLine;

        protected int ConvertToInt32(object v)
        {
            int i;
            return int.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
        }
        protected bool ConvertToBool(string v)
        {
            bool b;
            return bool.TryParse(v, out b) ? b : ConvertToInt32(v) != 0;
        }

        protected string tr(string text) => text;
        protected DialogResult ShowDialog(string kind, string text, string caption, string buttons, string icon)
        {
            Dialogs.Add(caption + ": " + text);
            return buttons == "OK" ? DialogResult.OK : Answer;
        }
        protected void OpenInBrowser(string baseUrl, string relPath = null) => Opened.Add(relPath == null ? baseUrl : baseUrl.TrimEnd('/') + "/" + relPath);

        // The host builds these from the camera's capabilities; the stand-in takes them from SysVals and the page.
        protected string SdVideoResolutions(string flags) => GetSysVal("$SdVideoResolutions." + flags);
        protected string GetIFrameDistnaceMap(string scope, string baseFramerateId, string framerateId, string formatId, string format, int defaultFramerate)
        {
            int fps = IsLoaded(baseFramerateId) ? GetInt(baseFramerateId) : defaultFramerate;
            return string.Join(",", Enumerable.Range(1, Math.Max(fps, 1)).Select(n => n + "=" + n));
        }
        protected string GetTooltipStringRestoreSettings() => tr("Restore settings");
        protected string GetTooltipStringFactoryDefault() => tr("Factory defaults");
    }
}
