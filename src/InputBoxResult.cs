/*
 * Pairs a dialog's result code with the text entered.
 */
using System.Windows.Forms;

namespace Data_Manager
{
    public class InputBoxResult
    {
        public DialogResult ReturnCode;
        public string Text;
    }
}
