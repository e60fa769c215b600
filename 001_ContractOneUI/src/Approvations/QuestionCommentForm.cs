/*
 * Shows a modal question with a comment box and returns the answer through DialogResult, the
 * Comment property and, when a reason place was given, DefaultReasonId. The short constructor sets
 * the message and whether a comment is required; the long one chains to it and adds a length limit
 * and a reason place. Yes validates the trimmed comment, may open the reason picker, and only then
 * stores the results and closes. Validation errors keep the dialog open.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.DefaultReasons;
using ContractOne.UI.Settings.DefaultReasons;
using Obberel.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ContractOne.UI.Approvations
{
    /// <summary>
    /// Asks a yes/no question with a comment (the justification passed on to approvals, blocks and
    /// cancellations). Where a reason place is given, a default reason of that place is chosen too.
    /// </summary>
    public class QuestionCommentForm : Obberel.UI.Form
    {
        private StaticText staticTextQuestion;
        private StaticText staticTextComment;
        private EditMemo txtComment;
        private Obberel.UI.Button cmdYes;
        private Obberel.UI.Button cmdNo;
        private IContainer components = null;

        /// <summary>
        /// Checked only in cmdYes_Click; answering No never requires a comment.
        /// </summary>
        private readonly bool _commentRequired;
        /// <summary>
        /// Zero or a negative value turns off both the editor's MaxLength and the check on Yes.
        /// </summary>
        private readonly int _maxCommentLenght;
        /// <summary>
        /// With None the reason picker is skipped and DefaultReasonId stays 0.
        /// </summary>
        private readonly DefaultReasonPlaceEnum _cancelType = DefaultReasonPlaceEnum.None;

        /// <param name="canComment">true: the comment must be filled before answering yes.</param>
        public QuestionCommentForm(string message, bool canComment = false)
        {
            InitializeComponent();
            staticTextQuestion.Text = message;
            _commentRequired = canComment;
        }

        /// <param name="multipleSelection">true: the comment must be filled before answering yes.</param>
        /// <param name="maxCommentLenght">longest comment accepted; 0 for no limit.</param>
        /// <param name="cancelType">place of the default reason to choose; None for no reason.</param>
        public QuestionCommentForm(string message, bool multipleSelection, int maxCommentLenght, DefaultReasonPlaceEnum cancelType = DefaultReasonPlaceEnum.None)
            : this(message, multipleSelection)
        {
            _maxCommentLenght = maxCommentLenght;
            _cancelType = cancelType;
            // Capping the editor stops typing past the limit; the check on Yes still applies to
            // the trimmed text.
            if (maxCommentLenght > 0) txtComment.Properties.MaxLength = maxCommentLenght;
        }

        public string Comment { get; private set; } = string.Empty;

        /// <summary>The default reason chosen; 0 when none was asked or chosen.</summary>
        public int DefaultReasonId { get; private set; }

        private void cmdYes_Click(object sender, EventArgs e)
        {
            try
            {
                // Surrounding whitespace is removed, and a null Text becomes empty, before any
                // check.
                var comment = txtComment.Text?.Trim() ?? string.Empty;
                // A comment of only spaces, such as "   ", trims to length 0 and is rejected when
                // a comment is required.
                if (_commentRequired && comment.Length == 0)
                    throw new Exception("Informe o comentário.");
                if (_maxCommentLenght > 0 && comment.Length > _maxCommentLenght)
                    throw new Exception(string.Format("O comentário excede {0} caracteres.", _maxCommentLenght));

                if (_cancelType != DefaultReasonPlaceEnum.None)
                {
                    using var reasonForm = new DefaultReasonSelectForm(_cancelType);
                    // Cancelling the reason picker returns without closing, so the question stays
                    // open and Comment is not set.
                    if (reasonForm.ShowDialog(this) != DialogResult.OK) return;
                    DefaultReasonId = reasonForm.DefaultReasonId;
                }

                // Comment is assigned only on this successful path, so a No answer leaves it as
                // the empty string.
                Comment = comment;
                DialogResult = DialogResult.Yes;
                Close();
            }
            catch (Exception ex)
            {
                // The thrown messages act as validation feedback; the form stays open so the user
                // can correct the comment.
                ShowMessageError(ex, false);
            }
        }

        private void cmdNo_Click(object sender, EventArgs e)
        {
            // Neither Comment nor DefaultReasonId is touched here, so callers reading them after
            // No get an empty string and 0.
            DialogResult = DialogResult.No;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the question label, the comment memo and the Yes and No buttons, wires the two
        /// buttons' Click events to their handlers, and translates the button captions with i18n.
        /// </summary>
        private void InitializeComponent()
        {
            this.staticTextQuestion = new StaticText();
            this.staticTextComment = new StaticText();
            this.txtComment = new EditMemo();
            this.cmdYes = new Obberel.UI.Button();
            this.cmdNo = new Obberel.UI.Button();
            ((ISupportInitialize)(this.txtComment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // staticTextQuestion
            // 
            this.staticTextQuestion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.staticTextQuestion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.staticTextQuestion.Location = new Point(12, 12);
            this.staticTextQuestion.Name = "staticTextQuestion";
            this.staticTextQuestion.Size = new Size(456, 38);
            this.staticTextQuestion.TabIndex = 0;
            // 
            // staticTextComment
            // 
            this.staticTextComment.LinkedTo = this.txtComment;
            this.staticTextComment.Location = new Point(12, 50);
            this.staticTextComment.Name = "staticTextComment";
            this.staticTextComment.Size = new Size(150, 17);
            this.staticTextComment.TabIndex = 1;
            this.staticTextComment.Text = "Comentário";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtComment.Location = new Point(12, 70);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new Size(456, 90);
            this.txtComment.TabIndex = 2;
            // 
            // cmdYes
            // 
            this.cmdYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdYes.Location = new Point(12, 170);
            this.cmdYes.Name = "cmdYes";
            this.cmdYes.Size = new Size(75, 23);
            this.cmdYes.TabIndex = 3;
            this.cmdYes.Text = "Sim".i18n();
            this.cmdYes.Click += new EventHandler(this.cmdYes_Click);
            // 
            // cmdNo
            // 
            this.cmdNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdNo.Location = new Point(93, 170);
            this.cmdNo.Name = "cmdNo";
            this.cmdNo.Size = new Size(75, 23);
            this.cmdNo.TabIndex = 4;
            this.cmdNo.Text = "Não".i18n();
            this.cmdNo.Click += new EventHandler(this.cmdNo_Click);
            // 
            // QuestionCommentForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 205);
            this.Controls.Add(this.staticTextQuestion);
            this.Controls.Add(this.staticTextComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cmdYes);
            this.Controls.Add(this.cmdNo);
            this.Name = "QuestionCommentForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Confirmação";
            ((ISupportInitialize)(this.txtComment.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
