/*
 * Checks dotted IPv4 text for Form_ModifyIP: a host address, a subnet mask or a gateway by Kind,
 * and whether a gateway lies in the address's subnet. WPF's ValidationRule and ValidationResult
 * are not available under Mono, so the rule and its result are plain classes of the same shape.
 */
using System.Globalization;

namespace Seltedex.CommThemes.Validation
{
    public class ValidationResult
    {
        public static readonly ValidationResult ValidResult = new ValidationResult(true, null);

        public bool IsValid { get; private set; }
        public object ErrorContent { get; private set; }

        public ValidationResult(bool isValid, object errorContent)
        {
            IsValid = isValid;
            ErrorContent = errorContent;
        }
    }

    public class IPValidationRule
    {
        public enum IPKind { IPaddr, Mask, Getway }

        public IPKind Kind { get; set; }

        /// <summary>
        /// The address error follows the caller's prefix ("起始IP地址 "); mask and gateway errors
        /// are shown alone, so they name the field themselves.
        /// </summary>
        public ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string name = Kind == IPKind.Mask ? "子网掩码" : Kind == IPKind.Getway ? "网关地址" : "";
            uint ip;
            if (!TryParse(value as string, out ip))
                return new ValidationResult(false, name + "格式不正确");
            if (Kind == IPKind.Mask)
                return IsMask(ip) ? ValidationResult.ValidResult : new ValidationResult(false, "子网掩码无效");
            // A host: first part 1-223 (no zero, multicast or reserved net), last part 1-254.
            if (ip >> 24 == 0 || ip >> 24 > 223 || (ip & 0xFF) == 0 || (ip & 0xFF) == 255)
                return new ValidationResult(false, name + "不是有效的主机地址");
            return ValidationResult.ValidResult;
        }

        /// <summary>
        /// True when ip and gate share the subnet of mask; malformed text gives false. gate is
        /// written back in plain form ("192.168.001.001" becomes "192.168.1.1").
        /// </summary>
        public bool ValidationIP(string ip, string mask, ref string gate)
        {
            uint a, m, g;
            if (!TryParse(ip, out a) || !TryParse(mask, out m) || !IsMask(m) || !TryParse(gate, out g))
                return false;
            gate = string.Format("{0}.{1}.{2}.{3}", g >> 24, (g >> 16) & 0xFF, (g >> 8) & 0xFF, g & 0xFF);
            return (a & m) == (g & m);
        }

        private static bool TryParse(string text, out uint ip)
        {
            ip = 0;
            string[] parts = (text ?? "").Split('.');
            if (parts.Length != 4)
                return false;
            foreach (string part in parts)
            {
                uint n;
                if (part.Length == 0 || part.Length > 3 || !uint.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out n) || n > 255)
                    return false;
                ip = (ip << 8) | n;
            }
            return true;
        }

        // Ones then zeros, neither all zeros nor all ones.
        private static bool IsMask(uint m)
        {
            uint hosts = ~m;
            return m != 0 && hosts != 0 && (hosts & (hosts + 1)) == 0;
        }
    }
}
