/*
 * Holds one connection string as lower-cased key/value pairs, shows four of them in text boxes,
 * and rebuilds or tests the string from them. The constructor parses the string into _configValues
 * and, unless silent, binds the boxes. SetConfigFromForm copies the boxes back before
 * BuildConnectionString serializes the pairs. Silent calls bypass the boxes and use the parsed
 * values as they stand. TestConnection opens a SqlConnection with the built string to report
 * whether the server can be reached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace DatabaseConfigurator
{
    public partial class userCtrl_Connection : UserControl
    {

        #region "Properties"
        public string ConnectionName { get; private set; }
        public string InitialConnectionString { get; private set; }
        #endregion

        //only max 1 connection is supported;
        private Dictionary<string, string> _configValues = new Dictionary<string, string>(); 

        #region "Constructor"
        public userCtrl_Connection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With isSilent the binding is skipped, so the text boxes stay empty and later calls use
        /// only the parsed values.
        /// </summary>
        public userCtrl_Connection(string connectionName, string connectionString, Boolean isSilent)
        {
            InitializeComponent();

            ConnectionName = connectionName;
            InitialConnectionString = connectionString;

            getConfig();

            if (!isSilent)
                BindProviderConnectionStringParams();
        }
        #endregion

        #region "Methoden"
        /// <summary>
        /// Each pair is followed by ';', so server=db1 and database=Shop give
        /// server=db1;database=Shop; with a trailing separator. When the password is rejected,
        /// InitialConnectionString is returned unchanged instead.
        /// </summary>
        public string BuildConnectionString(Boolean isSilent)
        {
            if (!isSilent)
                if (!this.SetConfigFromForm(isSilent))
                    return InitialConnectionString;

            var connectionString = new StringBuilder();

            // Values containing ';' or quotes are quoted so they stay one value.
            foreach (KeyValuePair<string, string> kp in _configValues)
            {
                DbConnectionStringBuilder.AppendKeyValuePair(connectionString, kp.Key, kp.Value);
                connectionString.Append(';');
            }

            return connectionString.ToString();
        }


        /// <summary>
        /// Runs once, from the constructor. _configValues then holds every key of the initial
        /// string, including keys the form never shows, and these go back into every built string.
        /// </summary>
        private void getConfig()
        {
            // Empty entries from doubled or trailing ';' are skipped and quoted values may contain
            // ';' or '='. An entry without '=' makes the parser throw.
            var parsed = new DbConnectionStringBuilder { ConnectionString = InitialConnectionString };

            foreach (string key in parsed.Keys)
            {
                // Keys are lower-cased; for a repeated key the parser keeps the last value.
                if (!_configValues.ContainsKey(key.ToLower()))
                    _configValues.Add(key.ToLower(), Convert.ToString(parsed[key]));
            }
        }


        #region "UI"
        /// <summary>
        /// The string must contain the keys server, database, user id and password; otherwise the
        /// dictionary lookup throws and the control cannot be built.
        /// </summary>
        private void BindProviderConnectionStringParams()
        {
            grpName.Text = ConnectionName;

            txtDataSource.DataBindings.Add("Text", _configValues["server"], "");
            txtDBName.DataBindings.Add("Text", _configValues["database"], "");
            txtUserName.DataBindings.Add("Text", _configValues["user id"], "");
            txtPassword.DataBindings.Add("Text", _configValues["password"], "");
            
        }

        #region "Events"
        private void btnTest_Click(object sender, EventArgs e)
        {
            TestConnection();
        }
        #endregion


        private Boolean SetConfigFromForm(Boolean isSilent)
        {
            // Any quote character in the password is refused outright. The caller then falls back
            // to the stored string or fails the test.
            if (txtPassword.Text.Contains("\"") || txtPassword.Text.Contains("'"))
            {
                if (!isSilent)
                    MessageBox.Show(Localisation.strNoSpecialCharacter);

                return false;
            }

            // Indexer assignment adds a key the initial string lacked, while the other parsed keys
            // keep their values.
            _configValues["server"] = txtDataSource.Text;
            _configValues["database"] = txtDBName.Text;
            _configValues["user id"] = txtUserName.Text;
            _configValues["password"] = txtPassword.Text;

            return true;
        }



        /// <summary>
        /// Interactive calls copy the form into _configValues first, so a rejected password fails
        /// the test before any connection attempt.
        /// </summary>
        public Boolean TestConnection(bool showMessageOnSuccess = true, Boolean isSilent  = false)
        {
            if (!isSilent)
                if (!this.SetConfigFromForm(isSilent))
                    return false;

            string ConnectionString = BuildConnectionString(isSilent);

            // Removes the trailing ';' that BuildConnectionString adds before passing the string
            // to SqlConnection.
            using (var conn = new SqlConnection(ConnectionString.Remove(ConnectionString.Length - 1)))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    conn.Open();

                    // Success means the state is Open right after Open(). The connection is closed
                    // at once, since it only proves that the server can be reached.
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();

                        Cursor = Cursors.Default;

                        if (showMessageOnSuccess)
                            if (!isSilent)
                                MessageBox.Show(Localisation.strConnectionSuccessful);

                        return true;
                    }
                    else
                    {
                        Cursor = Cursors.Default;

                        string stateText = string.Empty;

                        // The failure message shows both the German label and the enum name of the
                        // state.
                        switch (conn.State)
                        {
                            case ConnectionState.Closed:
                                stateText = "Geschlossen";
                                break;
                            case ConnectionState.Open:
                                stateText = "Offen";
                                break;
                            case ConnectionState.Connecting:
                                stateText = "Verbindet";
                                break;
                            case ConnectionState.Executing:
                                stateText = "Führt aus";
                                break;
                            case ConnectionState.Fetching:
                                stateText = "Holt Daten";
                                break;
                            case ConnectionState.Broken:
                                stateText = "Unterbrochen";
                                break;
                            default:
                                stateText = "Unbekannt";
                                break;
                        }

                        if (!isSilent)
                            MessageBox.Show(Localisation.strConnectionFailed + Environment.NewLine + "TestConnection: " + stateText + "(" + conn.State.ToString() + ")");

                        return false;
                    }
                }
                catch (SqlException ex)
                {
                    // Only SqlException is handled here. Other exceptions, such as one from a
                    // malformed connection string, pass to the caller.
                    Cursor = Cursors.Default;

                    if (!isSilent)
                        MessageBox.Show(Localisation.strConnectionFailed + Environment.NewLine + "TestConnection: " + ex.Message);

                    return false;
                }
            }
        }
        #endregion

        #endregion
    }
}
