using System.Windows.Forms;

namespace Demo_CSharp
{
    public partial class Form1 : Form
    {
        
    }
}
