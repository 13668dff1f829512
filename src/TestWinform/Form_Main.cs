using System.Windows.Forms;
namespace TestWinform { public class Form_Main : Form { } }
