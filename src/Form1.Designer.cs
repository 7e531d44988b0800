using System.Drawing;
using System.Windows.Forms;

namespace Demo_CSharp
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.comboBox1.Location = new Point(12, 12);
            this.comboBox1.Width = 260;
            this.textBox1.Location = new Point(12, 40);
            this.textBox2.Location = new Point(12, 126);
            this.textBox2.Multiline = true;
            this.textBox2.ReadOnly = true;
            this.textBox2.ScrollBars = ScrollBars.Vertical;
            this.textBox2.Size = new Size(260, 120);
            this.button1.Location = new Point(12, 68);
            this.button1.Text = "Find";
            this.button1.Click += this.button1_Click;
            this.button2.Location = new Point(93, 68);
            this.button2.Text = "Open";
            this.button2.Click += this.button2_Click;
            this.button3.Location = new Point(174, 68);
            this.button3.Text = "Write";
            this.button3.Click += this.button3_Click;
            this.button4.Location = new Point(12, 97);
            this.button4.Text = "Read";
            this.button4.Click += this.button4_Click;
            this.button5.Location = new Point(93, 97);
            this.button5.Text = "TermChar";
            this.button5.Click += this.button5_Click;
            this.button6.Location = new Point(174, 97);
            this.button6.Text = "State";
            this.button6.Click += this.button6_Click;
            this.Controls.AddRange(new Control[] { this.comboBox1, this.textBox1, this.textBox2, this.button1, this.button2, this.button3, this.button4, this.button5, this.button6 });
        }

        private ComboBox comboBox1;
        private TextBox textBox1;
        private TextBox textBox2;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
    }
}
