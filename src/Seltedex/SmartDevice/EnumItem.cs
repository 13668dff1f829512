/*
 * Holds one choice of an ENUM parameter as a name and an integer, shown as value:name, e.g.
 * 2:name.
 */
namespace Seltedex.SmartDevice
{
    public class EnumItem
    {
        public EnumItem(string name, int value)
        {
            ItemName = name;
            ItemValue = value;
        }
        /// <summary>
        /// An unset item has an empty name and -1.
        /// </summary>
        public EnumItem()
        {
            this.ItemName = string.Empty;
            this.ItemValue = -1;
        }

        public string ItemName { get; set; }
        public int ItemValue { get; set; }

        public override string ToString()
        {
            return ItemValue.ToString() + ":" + ItemName;
        }
    }
}
