/*
 * Small fixed-size WinForms dialog showing a caption, a blue heading and a message body. The OK
 * button is also the accept button, and clicking it closes the form.
 */
namespace TELBEZO.CIM.CorridorMapper


{

    using System;

    using System.ComponentModel;

    using System.Drawing;

    using System.Windows.Forms;



    public class ErrorMessage : Form



    {



        private IContainer components;

        private Label titleLabel;

        private Label textLabel;

        private Button okButton;



        public ErrorMessage(string title, string heading, string errorMessage)



        {



            this.InitializeComponent();



            this.Text = title;



            this.titleLabel.Text = heading;



            // The body is placed 10 pixels below the heading's bottom edge. With the designer's Y
            // of 18 and a one-line height of 18, that gives Y 46. Because the heading is AutoSize,
            // this runs after its text is set so the current height is used.
            int num = this.titleLabel.Location.Y + this.titleLabel.Height + 10;



            this.textLabel.Location = new Point(this.textLabel.Location.X, num);



            this.textLabel.Text = errorMessage;



        }



        private void okButton_click(object send, EventArgs e)



        {



            this.Close();



        }



        protected override void Dispose(bool disposing)



        {



            // The components container is only disposed when it was created and disposal is
            // explicit.
            if (disposing && (this.components != null))



            {



                this.components.Dispose();



            }



            base.Dispose(disposing);



        }



        private void InitializeComponent()



        {



            this.titleLabel = new Label();



            this.textLabel = new Label();



            this.okButton = new Button();



            base.SuspendLayout();



            this.titleLabel.AutoSize = true;



            this.titleLabel.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);



            this.titleLabel.ForeColor = Color.RoyalBlue;



            this.titleLabel.Location = new Point(12, 0x12);



            this.titleLabel.MaximumSize = new Size(0x178, 70);



            this.titleLabel.Name = "titleLabel";



            this.titleLabel.Size = new Size(0x9f, 0x12);



            this.titleLabel.TabIndex = 0;



            this.titleLabel.Text = "This is a Label";



            this.textLabel.AutoSize = true;



            this.textLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);



            this.textLabel.Location = new Point(13, 0x52);



            this.textLabel.MaximumSize = new Size(0x178, 0);



            this.textLabel.Name = "textLabel";



            this.textLabel.Size = new Size(0x4b, 13);



            this.textLabel.TabIndex = 1;



            this.textLabel.Text = "This is";

            this.okButton.Location = new Point(0x129, 0x6a);



            this.okButton.Name = "okButton";



            this.okButton.Size = new Size(0x4b, 0x17);



            this.okButton.TabIndex = 2;



            this.okButton.Text = "Ok";



            this.okButton.UseVisualStyleBackColor = true;



            this.okButton.Click += new EventHandler(this.okButton_click);



            this.AcceptButton = this.okButton;



            base.AutoScaleDimensions = new SizeF(6f, 13f);



            base.AutoScaleMode = AutoScaleMode.Font;



            base.AutoValidate = AutoValidate.Disable;

            base.ClientSize = new Size(0x180, 0x8d);



            base.Controls.Add(this.okButton);



            base.Controls.Add(this.textLabel);



            base.Controls.Add(this.titleLabel);



            base.MaximizeBox = false;



            base.MaximumSize = new Size(400, 180);



            base.MinimizeBox = false;



            base.MinimumSize = new Size(400, 180);



            base.Name = "ErrorMessageForm";



            this.ShowIcon = false;



            this.ShowInTaskbar = false;



            base.StartPosition = FormStartPosition.CenterParent;



            this.Text = "";



            base.ResumeLayout(false);



            base.PerformLayout();



        }


    }



}
