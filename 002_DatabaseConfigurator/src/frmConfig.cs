/*
 * Edits the SQL Server connection string stored under ConnectionStrings:SqlServer in the
 * appsettings JSON beside the executable, and runs an SQL script against that database. The
 * constructor parses the switches. LoadConfig then reads the JSON, decrypts the string and puts
 * one userCtrl_Connection on the form; that control supplies every later connection string. Save
 * and Update both go through GetConnectionStringAndSaveConfig, which re-reads the JSON, writes the
 * encrypted string back into it and optionally saves the file. With /S or /UPDATEDB, once the
 * config loads, the constructor runs the update and closes the form without waiting for input.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DatabaseConfigurator
{
    public partial class frmConfig : Form
    {
        /// <summary>
        /// Every file name here is resolved against AppDomain.CurrentDomain.BaseDirectory.
        /// GetSQLUpdateFile checks that this script exists before btnUpdate_Click executes it.
        /// </summary>
        private const string _SQLUpdateFileName = "Installation_AllSQLFunctions.sql";
        private const string _webConfigFileName = "appsettings.json";
        /// <summary>
        /// The .default files are templates, and GetWebConfigFile copies them to the working names
        /// declared beside them.
        /// </summary>
        private const string _webConfigDefaultFileName = "appsettings.json.default";
        private const string _webConfigDevelopmentFileName = "appsettings.Development.json";
        private const string _webConfigDevelopmentDefaultFileName = "appsettings.Development.json.default";   
        
        /// <summary>
        /// Set by GetWebConfigFile when the development template exists and never reset. From then
        /// on every read and write targets appsettings.Development.json instead of
        /// appsettings.json.
        /// </summary>
        private bool IsDevelopment { get; set; }
        private bool IsSilent { get; set; }
        private bool UpdateDB { get; set; }

        /// <summary>
        /// Keyed by the JSON property name. GetConnectionStringAndSaveConfig looks the control up
        /// here by the name it finds in the file, so an entry must exist for that name.
        /// </summary>
        private Dictionary<string, userCtrl_Connection> _connectionControls = new Dictionary<string, userCtrl_Connection>();
        /// <summary>
        /// The single control created by LoadConfig. It stays null when no SqlServer entry was
        /// found, and btnUpdate_Click then returns at once.
        /// </summary>
        private userCtrl_Connection UserCtrl_Connection;

        #region "Constructor"
        public frmConfig(string[] aArguments)
        {
            InitializeComponent();

            try
            {
                if (aArguments != null && aArguments.Length > 0)
                {
                    for (Int32 i = 0; i < aArguments.Length; i++)
                    {
                        // Switches are matched case-insensitively, so /s and /UpdateDb also count;
                        // any other argument is ignored.
                        switch (aArguments[i].ToUpper())
                        {
                            case @"/S":
                                this.IsSilent = true;
                                break;
                            case @"/UPDATEDB":
                                this.UpdateDB = true;
                                break;
                        }
                    }
                }

                // UpdateDB is passed as saveifDecrypt, so only a /UPDATEDB run rewrites a
                // connection string that is stored as plain text.
                if (!this.LoadConfig(this.UpdateDB))
                {
                    if (!IsSilent)
                    {
                        MessageBox.Show(this,
                                       Localisation.strCouldNotLoad,
                                       this.Text,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Hand);
                    }

                    Close();
                    return;
                }

                // Unattended runs perform the update straight away and close the form. In silent
                // mode no message is shown, even on failure.
                if (this.IsSilent || this.UpdateDB)
                {
                    btnUpdate_Click(null, null);
                    Close();
                    return;
                }

            }
            catch (Exception ex)
            {
                if (!IsSilent)
                {
                    MessageBox.Show(Localisation.strCouldNotLoad + " ERROR: " + ex.Message,
                                    this.Text,
                                    MessageBoxButtons.OK,
                                       MessageBoxIcon.Hand);
                }

                Close();

            }
        }
        #endregion

        #region "Methoden"

        /// <summary>
        /// Locks the buttons and the connection control while a save or update runs. Callers
        /// re-enable them in finally, so an exception does not leave the form disabled.
        /// </summary>
        private void EnableDisableButtons(Boolean enabled = true)
        {
            btnSave.Enabled = enabled;
            btnCancel.Enabled = enabled;
            btnUpdate.Enabled = enabled;
            if (UserCtrl_Connection != null) UserCtrl_Connection.Enabled = enabled;
        }


        #region "Events"
        private void btnSave_Click(object sender, EventArgs e)
        {
            EnableDisableButtons(false);
            try
            {
                // Builds the string from the text boxes, encrypts it into the JSON and writes the
                // file.
                GetConnectionStringAndSaveConfig(true);
            }
            finally
            {
                EnableDisableButtons();
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            EnableDisableButtons(false);

            try
            {
                if (UserCtrl_Connection == null)
                    return;

                // The test runs without a success message. In unattended runs it uses the values
                // parsed from the file instead of the text boxes, and it shows nothing.
                if (!UserCtrl_Connection.TestConnection(false, (IsSilent || UpdateDB)))
                    return;

                if (!this.GetSQLUpdateFile())
                    return;


                // SaveToFile is false, so the script runs with the current string without
                // persisting it; only Save stores edited values.
                var cSQLConnection = new SQLConnection(this.GetConnectionStringAndSaveConfig(false));
                cSQLConnection.ExecuteSQLScript(AppDomain.CurrentDomain.BaseDirectory + @"\" + _SQLUpdateFileName);
                cSQLConnection.CloseConnection();

                if (!IsSilent)
                {
                    if (cSQLConnection.ErrorList.Count > 0)
                    {
                        string ErrorMessage = Localisation.ErrorOnSQLUpdate;
                        string ErrorText = cSQLConnection.ErrorList[0].ToString();
                        // Only the first recorded error is shown, cut to 150 characters. A
                        // 400-character message shows its first 150 characters; a 90-character one
                        // appears whole.
                        ErrorMessage += Environment.NewLine + Environment.NewLine + "ERROR:" + Environment.NewLine + ErrorText.Substring(0, Math.Min(150, ErrorText.Length));
                        MessageBox.Show(ErrorMessage,
                                        Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                    }
                    else if (!UpdateDB)
                    {
                        // Success is announced only for an interactive update, not under
                        // /UPDATEDB.
                        MessageBox.Show(Localisation.DatabaseUpdateSuccessful);
                    }
                }
            }
            catch (Exception ex)
            {
                if (!IsSilent)
                {
                    MessageBox.Show("ERROR: " + ex.Message);
                }
            }
            finally
            {
                EnableDisableButtons();
            }
        }

        #endregion
        #endregion

        #region "Web/App.config"

        /// <summary>
        /// Returns false only when neither the config file nor its template exists. Any exception
        /// while reading or building the control is shown (unless silent), and the method still
        /// returns true.
        /// </summary>
        private bool LoadConfig(bool saveifDecrypt)
        {
            try
            {
                bool changeEncryption = false;

                if (!this.GetWebConfigFile())
                    return false;

                // The as-cast yields null unless the file's root is a JSON object.
                var _config = JsonConvert.DeserializeObject(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"\" + (IsDevelopment ? _webConfigDevelopmentFileName : _webConfigFileName))) as JObject;
                    

                var distributorId = _config.SelectToken("ConnectionStrings");
                if (distributorId is JToken)
                {
                    var dID = distributorId as IEnumerable<JToken>;

                    if (dID != null)
                        foreach (JToken d in dID)
                        {
                            if (d is JProperty && (d as JProperty).Name.ToUpper() == "SqlServer".ToUpper())
                            {                               
                                // Only a value that begins exactly with the lower-case text
                                // server= marks the file for rewriting, and only when
                                // saveifDecrypt is set.
                                if (saveifDecrypt && (d as JProperty).Value.ToString().StartsWith("server="))
                                    changeEncryption = true;

                                // The control receives the decrypted string. In unattended runs it
                                // skips binding that string to its text boxes.
                                UserCtrl_Connection = new userCtrl_Connection((d as JProperty).Name, EncodingHelper.Decrypt((d as JProperty).Value.ToString()), (IsSilent || UpdateDB)) { Dock = DockStyle.Top };
                                _connectionControls.Add((d as JProperty).Name, UserCtrl_Connection);
                                pnlConnections.Controls.Add(UserCtrl_Connection);
                            }
                        }
                }

                Invalidate();

                // Writes back the string exactly as loaded, in encrypted form, rather than one
                // built from the form.
                if (changeEncryption)
                    GetConnectionStringAndSaveConfig(true, true);
            }

            catch (Exception ex)
            {
                if (!IsSilent)
                {
                    MessageBox.Show("ERROR: " + ex.Message);
                }
            }

            return true;
        }

        private bool GetSQLUpdateFile()
        {
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\" + _SQLUpdateFileName))
            {
                if (!IsSilent)
                {
                    MessageBox.Show(this,
                                   AppDomain.CurrentDomain.BaseDirectory + @"\" + _SQLUpdateFileName .ToString() + " " + Localisation.strNotFound,
                                   Text,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Hand);
                }
                                   
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes sure a working config file exists and reports whether one is available.
        /// </summary>
        private bool GetWebConfigFile()
        {
            // The development file is overwritten from its template on every call. Both readers
            // call this method first, so each read starts from the template's values.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\" + _webConfigDevelopmentDefaultFileName))
            {
                IsDevelopment = true;
                File.Copy(AppDomain.CurrentDomain.BaseDirectory + @"\" + _webConfigDevelopmentDefaultFileName, AppDomain.CurrentDomain.BaseDirectory + @"\" + _webConfigDevelopmentFileName, true);
            }

            // The production file is created from its template only when it is missing, so an
            // existing appsettings.json is not replaced here.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\" + _webConfigFileName))
            {
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\" + _webConfigDefaultFileName))
                {
                    if (!IsSilent)
                    {
                        MessageBox.Show(this,
                                       AppDomain.CurrentDomain.BaseDirectory + @"\" + _webConfigFileName.ToString() + "/ " + _webConfigDefaultFileName.ToString() + " " + Localisation.strNotFound,
                                       Text,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Hand);
                    }

                    return false;
                }

                File.Copy(AppDomain.CurrentDomain.BaseDirectory + @"\" + _webConfigDefaultFileName, AppDomain.CurrentDomain.BaseDirectory + @"\" + _webConfigFileName, true);
            }

            //here we found the file
            return true;

        }


        /// <summary>
        /// Returns the plain connection string and puts its encrypted form into the SqlServer
        /// property of the freshly read JSON. The file is written only when SaveToFile is set.
        /// useInitialConnectionString uses the string as it was loaded instead of one built by the
        /// control.
        /// </summary>
        private string GetConnectionStringAndSaveConfig(Boolean SaveToFile = true, bool useInitialConnectionString = false)
        {
            string ConnectionString = string.Empty;

            // Without a config file the method returns the empty string and writes nothing.
            if (!this.GetWebConfigFile())
                return ConnectionString;

            var _config = JsonConvert.DeserializeObject(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"\" + (IsDevelopment ? _webConfigDevelopmentFileName : _webConfigFileName))) as JObject;

            var distributorId = _config.SelectToken("ConnectionStrings");
            if (distributorId is JToken)
            {
                var dID = distributorId as IEnumerable<JToken>;

                if (dID != null)
                    foreach (JToken d in dID)
                    {
                        if (d is JProperty && (d as JProperty).Name == "SqlServer")
                        {
                            // Only a property named exactly SqlServer is replaced. If there is
                            // none, the result stays empty, yet the JSON is still written when
                            // SaveToFile is set.
                            ConnectionString = useInitialConnectionString ? _connectionControls[(d as JProperty).Name].InitialConnectionString : _connectionControls[(d as JProperty).Name].BuildConnectionString(IsSilent || UpdateDB);

                            (d as JProperty).Value = EncodingHelper.Encrypt(ConnectionString);
                        }
                    }
            }

            //Save to File
            if (SaveToFile)
            {
                // The whole JSON is serialized again, so the saved file takes JObject.ToString
                // formatting instead of its original layout.
                string output = _config.ToString();

                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"\" + (IsDevelopment ? _webConfigDevelopmentFileName : _webConfigFileName), output);
            }

            return ConnectionString;
        }

        #endregion
    }
}
