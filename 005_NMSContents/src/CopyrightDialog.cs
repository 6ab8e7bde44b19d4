/*
 * Builds the notice dialog entirely in code: it creates a read-only rich text box holding one long
 * bilingual string and an OK button, lays them out with fixed pixel positions, and makes the form
 * a fixed-size modal box. The form keeps no state and handles no events; closing goes through the
 * button's DialogResult, so a caller only needs ShowDialog and can ignore the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NMSContents
{
    /// <summary>
    /// The copyright notice and disclaimer, in English and French, shown modally before the
    /// database is opened. OK closes it.
    /// </summary>
    public class CopyrightDialog : Form
    {
        /// <summary>
        /// Holds the whole notice as plain text; the user can select and copy it but not edit it.
        /// </summary>
        private RichTextBox textBox;
        private Button okButton;

        public CopyrightDialog()
        {
            // Both controls exist before SuspendLayout, and every property and child is set before
            // ResumeLayout(false), which ends the suspension without forcing an immediate layout
            // pass.
            textBox = new RichTextBox();
            okButton = new Button();
            SuspendLayout();

            // A read-only box would otherwise take a greyed background; the window colour keeps it
            // looking like an ordinary page of text.
            textBox.ReadOnly = true;
            textBox.BackColor = SystemColors.Window;
            textBox.Location = new Point(12, 12);
            textBox.Size = new Size(560, 300);
            // Anchored on all four sides, the box would grow with the form; with FixedDialog the
            // user cannot resize, so this only matters if ClientSize is changed in code.
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Paragraphs are split by "\n\n" in regular literals between the verbatim ones, where
            // an escape would stay literal.
            textBox.Text = @"NMS: © Her Majesty the Queen in Right of Canada, represented by National Research Council of Canada (NRC), 2011-2018.  No part of this material may be used or reproduced in any manner other than its intended use by licensed subscribers / end-users without prior written permission from NRC.  ‘End-Users intended use’ means may reproduce NMS sections for use in preparing office-specific master specification sections and for producing their project specifications as derivative work. Any other usage is restricted under international Copyright laws.  " +
                 "\n\nDISCLAIMER: NMS is supplied \"as is\". NRC disclaims any warranties, expressed, implied, or statutory, of any kind or nature with respect to NMS, including without limitation any warranty of merchantability or fitness for a particular purpose. NRC shall not be liable in any event for any damages, whether direct or indirect, special or general, consequential or incidental, arising from the use of NMS. NRC does: (1) not assume any legal liability or responsibility for the accuracy, completeness, or usefulness of NMS, (2) not warrant that NMS is error-free or that any errors will be corrected." +
                "\n\n" + @"DDN : © Sa Majesté la Reine du chef du Canada, représentée par CNRC, 2011-2018. Aucune partie de la présente publication ne peut être utilisée ou reproduite, par quelque procédé que ce soit, sous réserve de l’usage prévu pour les abonnés licenciés ou les utilisateurs finals, sans autorisation  écrite préalable du Conseil national de recherches du Canada (CNRC). Le terme « usage prévu pour les utilisateurs finals » signifie que les utilisateurs finals peuvent reproduire des sections du DDN en vue de préparer des devis maîtres de bureau et de produire les prescriptions de leurs projets à titre de travaux dérivés. Tout autre usage est restreint en vertu des lois internationales sur les droits d’auteur. " +
                "\n\nDÉNÉGATION DE RESPONSABILITÉ: Le DDN est fourni « tel quel ». Le CNRC n’offre aucune garantie explicite, implicite ou légale, de quelque nature ou de quelque type que ce soit relativement au DDN, y compris, sans restriction, toute garantie de qualité marchande ou d’utilité du produit à une fin particulière. Le CNRC ne peut en aucun cas être tenu responsable de dommages directs ou indirects, spéciaux ou généraux, corrélatifs ou connexes, découlant de l’utilisation du DDN. Le CNRC : 1) n’assume aucune responsabilité légale ou autre concernant l’exactitude, l’intégralité ou l’utilité du DDN; 2) ne garantit pas que le DDN est exempt d’erreurs ou que les erreurs, quelles qu’elles soient, seront corrigées.";

            okButton.Text = "OK";
            // Setting DialogResult on the button closes the modal form with OK without any Click
            // handler.
            okButton.DialogResult = DialogResult.OK;
            // Placed 12 pixels in from the bottom-right corner: 584 - 12 - 75 = 497 and 359 - 12 -
            // 25 = 322.
            okButton.Location = new Point(497, 322);
            okButton.Size = new Size(75, 25);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Text = "NMS - Copyright / Droit d'auteur";
            ClientSize = new Size(584, 359);
            Controls.Add(textBox);
            Controls.Add(okButton);
            // Enter presses OK; with no CancelButton set, Escape does nothing, while the title-bar
            // close box still closes the form with DialogResult.Cancel.
            AcceptButton = okButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
    }
}
