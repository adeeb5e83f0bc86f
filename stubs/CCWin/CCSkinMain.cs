// Stand-in for CCWin.CCSkinMain of the CSkin skin library: a plain form with no skin.
// The program's forms use only Form's own members on it.
namespace CCWin
{
    public class CCSkinMain : System.Windows.Forms.Form
    {
    }
}
