/*
 * Defines the game window, whose game control fills the width between a 30-pixel top band and the
 * status bar; Main runs the window.
 */
using System.Drawing;
using System.Windows.Forms;
using GameForm;

namespace GameCE
{
    public class Form1 : GameFormBase
    {
        public Form1() => Text = "CE Game";
        protected override void SizeControls()
        {
            var gc = m_currentGraphics.GameGraphics.GameControl;
            var top = 30;
            gc.Top = top;
            gc.Left = 0;
            // The height subtracts both bands, for example a client height of 600 with a 22-pixel
            // status bar gives 600 − 30 − 22 = 548.
            gc.Size = new Size(ClientSize.Width, ClientSize.Height - top - m_statusBar.Size.Height);
            gc.Invalidate();
        }
        protected override void Dispose(bool disposing) => base.Dispose(disposing);
        private void InitializeComponent() { }
        private static void Main() => Application.Run(new Form1());
    }
}
