/*
 * Groups parameter keys into a tree node: each section owns an observable list of child sections
 * and one of keys, and has numeric ids that can also tie it to a parent. RestoreDefault and
 * RestoreFactory apply the matching ParameterKey method to this section's own keys only. Child
 * sections in Sections are never visited, so restoring a whole tree means walking it and calling
 * each section in turn.
 */
using System.Collections.ObjectModel;

namespace Seltedex.SmartDevice
{
    /// <summary>
    /// 参数表类
    /// </summary>
    public class ParameterSection : NotifyPropertyChanged
    {
        private string NameValue = string.Empty;
        private string CommentValue = string.Empty;
        private string CHNameValue = string.Empty;
        /// <summary>
        /// Both ids stay at -1 until assigned.
        /// </summary>
        private int ParentSectionIDValue = -1;
        private int SectionIDValue = -1;

        /// <summary>
        /// The id, name, display name and comment setters don't call NotifyPropertyChang; only Path
        /// does, so bound views are not told when the others change.
        /// </summary>
        public int SectionID
        {
            get
            {
                return SectionIDValue;
            }
            set
            {
                if (value != SectionIDValue)
                {
                    SectionIDValue = value;
                }
            }
        }
        public int ParentSectionID
        {
            get
            {
                return ParentSectionIDValue;
            }
            set
            {
                if (value != ParentSectionIDValue)
                {
                    ParentSectionIDValue = value;
                }
            }
        }
        public string Name
        {
            get
            {
                return NameValue;
            }
            set
            {
                if (value != NameValue)
                {
                    NameValue = value;
                }
            }
        }
        public string CHName
        {
            get
            {
                return CHNameValue;
            }
            set
            {
                if (value != CHNameValue)
                {
                    CHNameValue = value;
                }
            }
        }
        public string Comment
        {
            get
            {
                return CommentValue;
            }
            set
            {
                if (value != CommentValue)
                {
                    CommentValue = value;
                }
            }
        }
        /// <summary>
        /// 父路径
        /// </summary>
        private string pathValue = string.Empty;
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
        /// 子项列表
        /// </summary>
        public ObservableCollection<ParameterSection> Sections = new ObservableCollection<ParameterSection>();
        /// <summary>
        /// 键值列表
        /// </summary>
        public ObservableCollection<ParameterKey> KeySet = new ObservableCollection<ParameterKey>();

        /// <summary>
        /// 恢复默认值
        /// </summary>
        public void RestoreDefault()
        {
            // A key whose Value setter throws stops the loop, leaving earlier keys restored and
            // later ones untouched.
            foreach (ParameterKey item in KeySet)
                item.RestoreDefault();
        }

        /// <summary>
        /// Keys with a null factory value are skipped; a factory value that fails the key's checks
        /// throws and stops the loop in the same way.
        /// </summary>
        public void RestoreFactory()
        {
            foreach (ParameterKey item in KeySet)
                item.RestoreFactory();
        }

        public override string ToString()
        {
            // Returns Name as is, which may be empty.
            return Name;
        }
    }
}
