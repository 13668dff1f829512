/*
 * Models one device parameter as a bindable object: its text Value plus type, bounds, default and
 * factory values, display name, rank and enum choices. Assigning Value checks INT and ENUM input
 * against Min and Max and throws on failure. It then records the earlier text in OldValue and the
 * first accepted text as the original. IsChanged compares against that original, and
 * SaveParameterKey moves it to the current value. The restore and undo methods all assign Value,
 * so they get the same checks. The indexer re-checks INT values for binding error display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Seltedex.SmartDevice
{
    /// <summary>
    /// Type, Max and Min should be assigned before Value: the setter checks against whatever they
    /// hold at that moment, and while Type is still empty no check runs at all.
    /// </summary>
    public class ParameterKey : NotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// 参数名
        /// </summary>
        private string NameValue = string.Empty;
        /// <summary>
        /// Notifies only when the text actually differs; string != compares contents, not
        /// references.
        /// </summary>
        public string Name
        {
            get { return NameValue; }
            set 
            {
                if (value != NameValue)
                {
                    NameValue = value;
                    NotifyPropertyChang("Name");
                }
            }
        }

        /// <summary>
        /// 类型
        /// </summary>
        private string TypeValue = string.Empty;
        public string Type
        {
            get { return TypeValue; }
            set 
            {
                if (value != TypeValue)
                {
                    TypeValue = value;
                    NotifyPropertyChang("Type");
                }
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        private string MaxValue;
        /// <summary>
        /// Held as text and parsed as int only when Value or the indexer checks a range, so text
        /// that isn't an int simply leaves values unbounded above.
        /// </summary>
        public string Max
        {
            get { return MaxValue; }
            set
            {

                if (MaxValue == null || !MaxValue.Equals(value))
                {
                    MaxValue = value;
                    NotifyPropertyChang("Max");
                }
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        private string MinValue;
        /// <summary>
        /// Same as Max for the lower bound: null, "" or other unparsable text leaves values
        /// unbounded below.
        /// </summary>
        public string Min
        {
            get { return MinValue; }
            set
            {
                if (MinValue == null || !MinValue.Equals(value))
                {
                    MinValue = value;
                    NotifyPropertyChang("Min");
                }
            }
        }

        /// <summary>
        /// 默认值
        /// </summary>
        private string DefaultValue = null;
        /// <summary>
        /// Read by RestoreDefault; while it is null there, a fallback chosen by Type is used
        /// instead.
        /// </summary>
        public string Default
        {
            get { return DefaultValue; }
            set
            {
                if (DefaultValue == null || !DefaultValue.Equals(value))
                {
                    DefaultValue = value;
                    NotifyPropertyChang("Default");
                }
            }
        }

        private string FactoryValue;
        /// <summary>
        /// Read only by RestoreFactory, which does nothing while it is null.
        /// </summary>
        public string Factory
        {
            get { return FactoryValue; }
            set
            {
                if (FactoryValue == null || !value.Equals(FactoryValue))
                {
                    FactoryValue = value;
                    NotifyPropertyChang("Factory");
                }
            }
        }
        /// <summary>
        /// 值
        /// </summary>
        private string m_Value = null;
        /// <summary>
        /// Null assignments are ignored, and assigning the current text again does nothing, so in
        /// neither case do the checks or the OldValue and original updates run.
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set
            {
                if (value == null)
                    return;
                if (m_Value == null || !value.Equals(m_Value))
                {
                    //int整型值校验范围
                    int valueInt = 0;
                    int maxValue = 0;
                    int minValue = 0;
                    int tempInt = 0;
                    // Only INT and ENUM are checked; STR, FLOAT and any other Type text are stored
                    // as given. When a check throws, m_Value, OldValue and the original all keep
                    // their previous contents.
                    switch (Type)
                    {
                        case ParameterKey.INT_TYEP:
                        case ParameterKey.ENUM_TYPE:
                            if (value == null)
                                throw new Exception(string.Format("【{0}】输入值无效！", CHName));

                            string valueStr = value;
                            // Parsed with int.TryParse, so "12" passes while "12.5" or "" is
                            // rejected.
                            if (!int.TryParse(valueStr, out valueInt))
                                throw new Exception(string.Format("【{0}】输入值:{1}", CHName, valueStr) + "不是一个有效数值！");
                            // Each bound starts at the value itself, so a missing or unparsable
                            // bound can never fail. Example: Min "0", Max "" and input "150" give
                            // range [0,150] and pass; input "-1" fails because -1 < 0. ENUM input
                            // is checked only against Max and Min, not against the Enum list.
                            maxValue = valueInt;
                            if (int.TryParse(Max, out tempInt))
                                maxValue = tempInt;
                            minValue = valueInt;
                            if (int.TryParse(Min, out tempInt))
                                minValue = tempInt;
                            if (valueInt < minValue || valueInt > maxValue)
                                throw new Exception(string.Format("【{0}】输入值:{1}", CHName, valueInt) +
                                                    string.Format("不在有效范围【{0},{1}】！", minValue, maxValue));
                            break;
                    }

                    //旧值
                    if (OldValue == null && m_Value != null)
                        OldValue = m_Value;

                    // OldValue is filled only while null, so it keeps the text from before the
                    // first accepted change: assigning "1", then "2", then "3" leaves OldValue at
                    // "1".
                    m_Value = value;
                    // The first accepted value becomes the original unless OrgineValue was set
                    // earlier; after that only SaveParameterKey moves it.
                    if (m_OrgineValue == null && m_Value != null)
                        m_OrgineValue = m_Value;
                    NotifyPropertyChang("Value");
                }
            }
        }

        /// <summary>
        /// 安全级别
        /// </summary>
        private int RankValue = 5;
        /// <summary>
        /// Starts at 5 and is stored without any range check.
        /// </summary>
        public int Rank
        {
            get { return RankValue; }
            set
            {
                if (value != RankValue)
                {
                    RankValue = value;
                    NotifyPropertyChang("Rank");
                }
            }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        private string CHNameValue = null;
        public string CHName
        {
            get { return CHNameValue; }
            set 
            {
                if (value != CHNameValue)
                {
                    CHNameValue = value;
                    NotifyPropertyChang("CHName");
                }
            }
        }

        /// <summary>
        /// 注释
        /// </summary>
        private string CommentValue = null;
        public string Comment 
        {
            get { return CommentValue; }
            set 
            {
                if (value != CommentValue)
                {
                    CommentValue = value;
                    NotifyPropertyChang("Comment");
                }
            }
        }

        /// <summary>
        /// 只读
        /// </summary>
        private bool OnlyRead;
        /// <summary>
        /// The Value setter does not consult this flag, so assignments still go through when it is
        /// true.
        /// </summary>
        public bool ReadOnly 
        {
            get { return OnlyRead; }
            set
            {
                if (value == OnlyRead)
                    return;
                OnlyRead = value;
                NotifyPropertyChang("ReadOnly");
            }
        }

        /// <summary>
        /// 旧值
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// 参数设置后的原始值
        /// </summary>
        private string m_OrgineValue = null;
        /// <summary>
        /// Write-once from outside: the setter takes effect only while no original exists, and it
        /// raises no notification.
        /// </summary>
        public string OrgineValue
        {
            get { return m_OrgineValue; }
            set
            {
                if (m_OrgineValue == null)
                    m_OrgineValue = value;
            }
        }

        /// <summary>
        /// 父路径
        /// </summary>
        private string pathValue = string.Empty;
        /// <summary>
        /// Unlike the other setters, this one notifies even when the text is unchanged.
        /// </summary>
        public string Path
        {
            get { return pathValue; }
            set
            {
                pathValue = value;
                NotifyPropertyChang("Path");
            }
        }

        /// <summary>
        /// IDataErrorInfo lookup where null means no error. Only "Value" is checked, and only for
        /// Type INT; ENUM, STR and FLOAT always report no error. It re-checks the stored text
        /// against the current bounds, which catches bounds changed after Value was set.
        /// </summary>
        public string this[string propertyName]
        {
            get 
            {
                if (propertyName == "Value")
                {
                    // The setter ignores nulls, so this is true only before any value has been
                    // stored.
                    if (Value == null)
                        return "输入值无效！";

                    string valueStr = Value;
                    int valueInt = 0;
                    switch (Type)
                    {
                        case ParameterKey.INT_TYEP:
                            if (!Int32.TryParse(valueStr, out valueInt))
                                return string.Format("输入值:{0}", valueStr) + Environment.NewLine + "不是一个有效数值！";
                            break;
                        default:
                            return null;
                    }

                    // Same bound fallback as the setter: Max "100", an unparsable Min and a stored
                    // "120" give range [120,100], and 120 > 100 returns the range message.
                    int maxValue = valueInt;
                    int minValue = valueInt;
                    int tempValue = 0;
                    if (Int32.TryParse(this.Max, out tempValue))
                        maxValue = tempValue;
                    if (Int32.TryParse(this.Min, out tempValue))
                        minValue = tempValue;
                    if (valueInt < minValue || valueInt > maxValue)
                        return string.Format("输入值:{0}", valueInt) + Environment.NewLine +
                                            string.Format("不在有效范围【{0},{1}】！", minValue, maxValue);
                }
                return null;
            }
        }

        /// <summary>
        /// 出错信息
        /// </summary>
        public string Error
        {
            // Always null; errors are reported per property through the indexer.
            get { return null; }
        }

        /// <summary>
        /// 值是否发生改变
        /// </summary>
        public bool IsChanged
        {
            get 
            {
                // False until both an original and a current value exist; both are trimmed, so "
                // 5" and "5" count as unchanged.
                if (m_OrgineValue == null || m_Value == null)
                    return false;
                return m_OrgineValue.Trim() != m_Value.Trim();
            }
        }

        /// <summary>
        /// 枚举成员
        /// </summary>
        private List<EnumItem> EnumValue = new List<EnumItem>();
        /// <summary>
        /// Returns the live list, so callers can change it directly as well as through AddEnumItem.
        /// </summary>
        public List<EnumItem> Enum 
        {
            get { return EnumValue; }
        }

        /// <summary>
        /// 恢复默认
        /// </summary>
        public void RestoreDefault()
        {
            // Goes through the Value setter, so an out-of-range INT default throws. Without a
            // default, STR keys get "" and all others "0", so an INT key with Min "1" throws here.
            if (Default != null)
            {
                Value = Default;
                return;
            }
                
            if (Type == ParameterKey.STR_TYPR)
                Value = "";
            else
                Value = "0";
        }

        /// <summary>
        /// 恢复出厂
        /// </summary>
        public void RestoreFactory()
        {
            if (FactoryValue == null)
                return;
            Value = FactoryValue;
        }

        /// <summary>
        /// 撤销修改
        /// </summary>
        public void UndoToOrgine()
        {
            // Returns to the last saved or first accepted text, after which IsChanged is false; a
            // null original leaves Value alone.
            Value = OrgineValue;
        }

        /// <summary>
        /// 恢复旧值
        /// </summary>
        public void UndoToOld()
        {
            // Leaves OldValue as it is, so repeated calls return to the same text; a null OldValue
            // leaves Value alone.
            Value = this.OldValue;
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        public void SaveParameterKey()
        {
            //有可能会为null
            m_OrgineValue = m_Value;
        }

        /// <summary>
        /// 增加枚举成员项
        /// </summary>
        /// <param name="item"></param>
        public void AddEnumItem(EnumItem item)
        {
            // Duplicates are not detected; adding the same item twice gives two entries.
            EnumValue.Add(item);
        }

        public override string ToString()
        {
            // Falls back to Name when CHName is null or empty.
            if (!string.IsNullOrEmpty(CHName))
                return CHName;
            return Name;
        }


        #region 枚举字段和属性
        /// <summary>
        /// 支持INT，STR，ENUM类型，浮点数以STR形式记录
        /// </summary>
        public const string INT_TYEP = "INT";
        /// <summary>
        /// Type is matched against these constants as exact, case-sensitive text, so "int" matches
        /// none and goes unchecked.
        /// </summary>
        public const string STR_TYPR = "STR";
        public const string ENUM_TYPE = "ENUM";
        /// <summary>
        /// FLOAT values are never parsed or range-checked, neither by the setter nor by the
        /// indexer.
        /// </summary>
        public const string FLOAT_TYPE = "FLOAT";
        #endregion
    }
}
