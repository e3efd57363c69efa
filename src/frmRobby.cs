namespace BDF2007
{
    class frmRobby : System.Windows.Forms.Form
    {
    }
}
