/*
 * One camera user account: name, password, the new password of an edit, and its rank. It is the
 * Parameters of the AddUser, EditUser and DelUser commands and the device's CurrentMember.
 */
namespace Seltedex.SmartDevice
{
    public class Member
    {
        public string MemberName { get; set; }
        public string Password { get; set; }
        public string NewPassword { get; set; }
        public SECURERANK MemberLevel { get; set; }
    }
}
