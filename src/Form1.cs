/*
 * Windows Forms front end that scores pasted item descriptions. Item text blocks, separated by
 * blank lines, are pasted into textBox1; clicking button1 splits the text into blocks, builds an
 * Item from each, and adds a list view row with its scaled per-stat and per-role scores and its
 * class line. Each item's name and best role score is also appended to textBox2. Neither output is
 * cleared between clicks, so repeated clicks add more rows and lines.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ItemValue
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Multiline input box where item blocks are pasted; button1_Click reads it.
		/// </summary>
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;		
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        /// <summary>
        /// Output box collecting one "name - best score" line per parsed item.
        /// </summary>
        private System.Windows.Forms.TextBox textBox2;	
        private System.Windows.Forms.ColumnHeader columnHeader13;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox1.Location = new System.Drawing.Point(8, 248);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(400, 216);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "";
            this.textBox1.WordWrap = false;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(336, 472);
            this.button1.Name = "button1";
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listView2
            // 
            this.listView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader13,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader5,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader6});
            this.listView2.FullRowSelect = true;
            this.listView2.Location = new System.Drawing.Point(8, 8);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(944, 232);
            this.listView2.TabIndex = 3;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Item";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Hitpoints";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Mana";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Sta";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Int/Wis";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Total resists";
            this.columnHeader4.Width = 70;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "FT";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Atk";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Score Melee";
            this.columnHeader5.Width = 75;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Score Caster";
            this.columnHeader9.Width = 75;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Score Hybrid";
            this.columnHeader10.Width = 75;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Classes";
            this.columnHeader6.Width = 200;
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox2.Location = new System.Drawing.Point(432, 248);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(400, 216);
            this.textBox2.TabIndex = 4;
            this.textBox2.Text = "";
            this.textBox2.WordWrap = false;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "AC";
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(960, 509);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "Form1";
            this.Text = "Item Value";
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on a new Form1 and returns when that form closes.
			Application.Run(new Form1());
		}

        private void button1_Click(object sender, System.EventArgs e)
        {
            int tok = 0;
            // Makes every line break CRLF: existing CRLFs are first reduced to LF, then each LF is
            // expanded. Mixed LF and CRLF input ends up uniform, so the blank-line search below
            // works either way.
            string input = textBox1.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            while (tok < input.Length)
            {
                if (input.IndexOf("\r\n", tok) == tok) { tok += 2; continue; } // skip the blank lines before an item
                // A block ends at the next blank line; the last block runs to the end of the
                // input.
                int index = input.IndexOf("\r\n\r\n", tok);
                if (index < 0) index = input.Length;
                string text = input.Substring(tok, index - tok);
                Item item = new Item(text);
                ListViewItem lvi = this.listView2.Items.Add(item.name);
                // Every displayed score is multiplied by this constant and rounded to two places;
                // a raw score of 20 shows as 11.
                double avFactor = 0.55;
                double maxScore = Math.Max(item.getHybridScore(), Math.Max(item.getMeleeScore(), item.getCasterScore()));
                
                
                // Sub-items must follow the column order given in InitializeComponent, with AC
                // second. Reordering either list misaligns the values.
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getAcScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getHpScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getManaScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getStaScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getIntWisScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getResistsScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getFtScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getAtkScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getMeleeScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getCasterScore(), 2));
                lvi.SubItems.Add("" + Math.Round(avFactor * item.getHybridScore(), 2));
                lvi.SubItems.Add(item.getClasses());
                // Only the best of the melee, caster and hybrid scores goes here, so an item
                // usable by none of those roles shows 0.
                textBox2.Text = textBox2.Text + item.name + " - " + Math.Round(avFactor * maxScore, 2) + "\r\n";
                // Steps past the four characters of the blank line. When the block ran to the end,
                // tok moves past the length and the loop ends.
                tok = index + 4;
            }
        }

        private void listView2_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

	}
}
