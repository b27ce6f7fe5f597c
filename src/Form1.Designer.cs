namespace ImportadorDadosD3
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.botaoClientes = new System.Windows.Forms.Button();
            this.botaoCredores = new System.Windows.Forms.Button();
            this.botaoMateriais = new System.Windows.Forms.Button();
            this.textoLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // botaoClientes
            // 
            this.botaoClientes.Location = new System.Drawing.Point(12, 12);
            this.botaoClientes.Name = "botaoClientes";
            this.botaoClientes.Size = new System.Drawing.Size(140, 23);
            this.botaoClientes.TabIndex = 0;
            this.botaoClientes.Text = "Importar clientes";
            this.botaoClientes.Click += new System.EventHandler(this.botaoClientes_Click);
            // 
            // botaoCredores
            // 
            this.botaoCredores.Location = new System.Drawing.Point(158, 12);
            this.botaoCredores.Name = "botaoCredores";
            this.botaoCredores.Size = new System.Drawing.Size(140, 23);
            this.botaoCredores.TabIndex = 1;
            this.botaoCredores.Text = "Importar credores";
            this.botaoCredores.Click += new System.EventHandler(this.botaoCredores_Click);
            // 
            // botaoMateriais
            // 
            this.botaoMateriais.Location = new System.Drawing.Point(304, 12);
            this.botaoMateriais.Name = "botaoMateriais";
            this.botaoMateriais.Size = new System.Drawing.Size(140, 23);
            this.botaoMateriais.TabIndex = 2;
            this.botaoMateriais.Text = "Importar materiais";
            this.botaoMateriais.Click += new System.EventHandler(this.botaoMateriais_Click);
            // 
            // textoLog
            // 
            this.textoLog.Location = new System.Drawing.Point(12, 41);
            this.textoLog.Multiline = true;
            this.textoLog.Name = "textoLog";
            this.textoLog.ReadOnly = true;
            this.textoLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textoLog.Size = new System.Drawing.Size(432, 220);
            this.textoLog.TabIndex = 3;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(456, 273);
            this.Controls.Add(this.botaoClientes);
            this.Controls.Add(this.botaoCredores);
            this.Controls.Add(this.botaoMateriais);
            this.Controls.Add(this.textoLog);
            this.Name = "Form1";
            this.Text = "Importador de dados";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button botaoClientes;
        private System.Windows.Forms.Button botaoCredores;
        private System.Windows.Forms.Button botaoMateriais;
        private System.Windows.Forms.TextBox textoLog;
    }
}
