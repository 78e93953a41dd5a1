/*
 * Defines the game's desktop window, titled "Desktop Game", and a Main that runs it on the Windows
 * Forms message loop.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GameDesktop
{
    public class Form1 : GameForm.GameFormBase
    {
        private System.ComponentModel.IContainer components;

        public Form1()
        {
            components = null;
            Text = "Desktop Game";
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only during an explicit dispose and only when it exists;
            // the base form is disposed either way.
            if (disposing && (components != null)) components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Size = new Size(300, 300);
            Text = "Form1";
        }
        #endregion
        private static void Main() { Application.Run(new Form1()); }
    }
}
