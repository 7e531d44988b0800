/*
 * Connects each button to one VisaInstrument call and appends that call's return value to the
 * output box. The instrument keeps no session of its own; the open session is reached through
 * Global.DemoByte. The expected order is Find to fill the address list, Open on the selected
 * address, then Write, Read, TermChar or State on that session.
 */
using System;
using System.Windows.Forms;

namespace Demo_CSharp
{
    public partial class Form1 : Form
    {
        VisaInstrument visa = new VisaInstrument();

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Concatenation turns any result into text, so a bool prints as True or False and an empty
        /// read prints as a blank line.
        /// </summary>
        void ShowResult(object result)
        {
            textBox2.AppendText(result + Environment.NewLine);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            comboBox1.DataSource = visa.FindDevices();
            // The count comes from the newly bound list, which FindDevices fills with every
            // resource it finds.
            ShowResult(comboBox1.Items.Count + " found");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ShowResult(visa.OpenSession(comboBox1.Text));
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // WriteBytes returns false, not an exception, when no session is open, so an unopened
            // device prints False.
            ShowResult(visa.WriteBytes(textBox1.Text + "\n"));
        }

        private void button4_Click(object sender, EventArgs e)
        {
            ShowResult(visa.ReadBytes());
        }

        private void button5_Click(object sender, EventArgs e)
        {
            ShowResult(visa.SetATTR_TERMCHAR_EN());
        }

        private void button6_Click(object sender, EventArgs e)
        {
            ShowResult(visa.GetAttributeState());
        }
    }
}
