namespace UtilityClasses
{
    using System;
    using System.Windows.Forms;
    using System.Security;

    /// <summary>
    /// Allow Registry access with a base location not set at machine level.  Works under CURRENT_USER.Software
    /// Usage: 
    ///     RegistryWrapper RegistryWrapper = new RegistryWrapper("AppName\\"); //optional parm is the
    ///     Registry Location
    ///     RegistryWrapper.MyAppWriteRegistryKey("Location", "write-only", null, "UpdatesLocation",
    ///     "K:\\");
    ///     string strStuff =
    /// (string)RegistryWrapper.MyAppReadRegistryKey("Location", "read-write-default", null,
    /// "UpdatesLocation", "Not Set");
    /// </summary>
    public class RegistryWrapper
    {
        /// <summary>
        /// Stores the registry path under Software -- if empty use Software itself
        /// </summary>
        private string m_strClientRegistryPath;

        /// <summary>
        /// Object Name of RegistryWrapper
        /// </summary>
        /// <param name="strClientRegistryPath">
        /// Path to the registry -- must be legal for the registry --
        /// used for installation debugging -- pass a name to allow selection of the registry branch to work in --
        /// defaults to ""
        /// </param>
        public RegistryWrapper(string strClientRegistryPath)
        {
            // A null path is stored as an empty string, so later concatenation always starts from
            // a string.
            if (strClientRegistryPath != null)
            {
                this.m_strClientRegistryPath = strClientRegistryPath;
            }
            else
            {
                this.m_strClientRegistryPath = "";
            }
        }

        /// <summary>
        /// MyAppReadRegistryKey is configured to read from a non-default registry location -- 
        /// all reads are under Software for the key we pass in name -- it should return the value
        /// of the key -- if unknown it'll return null
        /// </summary>
        /// <param name="strBaseLocation">
        /// Location it's read from for troubleshooting
        /// </param>
        /// <param name="strMode">
        /// read-only: read only from the registry, 
        /// read-exception: read only throw exceptions if failure, 
        /// read-write-default: read and if key doesn't exist set it to the default, 
        /// read-write-exception: read and if key doesn't exist set it to the default and
        /// throw exception if can't write
        /// </param>
        /// <param name="strAdditionalSubKey">
        /// Any more addtitional information that we want to ensure the Location can have to use the right location for the
        /// computer
        /// </param>
        /// <param name="strKeyName">
        /// Key in question we want the read at the Location
        /// </param>
        /// <param name="obDefaultKeyValue">
        /// Default value for the key in case the key is not in the registry
        /// </param>
        /// <returns>
        /// Registry Key Value if successful -- null otherwise
        /// </returns>
        public object MyAppReadRegistryKey(string strBaseLocation, string strMode, string strAdditionalSubKey, string strKeyName, object obDefaultKeyValue)
        {
            object obReturnValue = null;

            try
            {
                //Reading the subkey and key

                /*Opening the registry does not actually require running as an Administrator.*/
                string strAppLocation;
                Microsoft.Win32.RegistryKey objectRegistryKey = Microsoft.Win32.Registry.CurrentUser; //Opening the registry

                // HKEY_CURRENT_USER
                Microsoft.Win32.RegistryKey objectRegistrySubKey;
                if (objectRegistryKey != null)
                {
                    // Opened read-only, so reading needs no write rights on Software.
                    objectRegistrySubKey = objectRegistryKey.OpenSubKey("Software"); //Subkey 
                }
                else
                {
                    throw new ApplicationException("Can't open registry.Software");
                }

                // HKEY_CURRENT_USER.Software
                strAppLocation = this.m_strClientRegistryPath;
                // Path and additional subkey are joined with no separator, so the path needs its
                // own trailing backslash. For example "AppName\\" + "Video" opens
                // Software\\AppName\\Video, while "AppName" + "Video" opens
                // Software\\AppNameVideo.
                if (strAdditionalSubKey != null)
                {
                    strAppLocation += strAdditionalSubKey;
                }

                Microsoft.Win32.RegistryKey objectRegistrySubSubKey;
                if (objectRegistrySubKey != null)
                {
                    objectRegistrySubSubKey = objectRegistrySubKey.OpenSubKey(strAppLocation); //Subkey
                }
                else
                {
                    throw new ApplicationException("Can't open registry.Software.Appname");
                }

                //Reading the value of a key
                if (objectRegistrySubSubKey != null)
                {
                    // GetValue returns null when the value is absent, which routes to the default
                    // below. The object keeps the stored kind, e.g. a DWORD comes back as int.
                    obReturnValue = objectRegistrySubSubKey.GetValue(strKeyName);
                }
                else
                {
                    obReturnValue = null; // if didn't exist then use the default if mode allow it
                }

                //Closing the keys
                if (obReturnValue == null) //> didn't exist use default value or exception to help the user make the key
                {
                    // A missing value and a missing key are treated alike. The read-only handles
                    // are closed before the write, which opens its own writable handles.
                    if (objectRegistrySubSubKey != null)
                    {
                        objectRegistrySubSubKey.Close();
                    }

                    objectRegistrySubKey.Close();
                    objectRegistryKey.Close();
                    if (strMode != null)
                    {
                        // Modes are compared exactly and case-sensitively. A null or unlisted mode
                        // such as "read-only" returns the default without writing it.
                        if (strMode == "read-write-default" || strMode == "read-write-exception")
                        {
                            // Any exception the write throws lands in this method's own catch
                            // blocks. With read-write-exception, an access failure therefore
                            // surfaces as a plain Exception carrying the write's message. With a
                            // null default, SetValue rejects the value, so nothing is stored; the
                            // write swallows that under read-write-default alone.
                            this.MyAppWriteRegistryKey(strBaseLocation, strMode, strAdditionalSubKey, strKeyName, obDefaultKeyValue); // add it to the registry
                        }
                    }

                    // handle non-existent task names and step names -- make them the default instead of unknown
                    obReturnValue = obDefaultKeyValue; //default value is null if not set
                    // The default is returned even if writing it failed. A value already present
                    // is never replaced by the default.
                    return obReturnValue;
                }
                else
                {
                    objectRegistrySubSubKey.Close();
                    objectRegistrySubKey.Close();
                    objectRegistryKey.Close();
                }
            }
            catch (UnauthorizedAccessException UnauthorizedAccessError)
            {
                // Both exception modes rethrow access errors. A rethrown exception carries only
                // the message, not the original stack trace or type details.
                if (strMode == "read-write-exception" || strMode == "read-exception")
                {
                    throw new UnauthorizedAccessException(UnauthorizedAccessError.Message);
                }
            }
            catch (SecurityException SecurityError)
            {
                if (strMode == "read-write-exception" || strMode == "read-exception")
                {
                    throw new SecurityException(SecurityError.Message);
                }
            }
            catch (Exception Error)
            {
                // General failures rethrow under both exception modes. In every other mode the
                // method returns whatever obReturnValue held, which is null unless GetValue had
                // already succeeded before the failure.
                if (strMode == "read-write-exception" || strMode == "read-exception")
                {
                    throw new Exception(Error.Message);
                }
            }

            return obReturnValue; //default is null unless an error occurted
        }

        /// <summary>
        /// MyAppReadRegistryKeyClient is configured to read from a non-default registry location -- 
        /// all reads are under Software for the key we pass in name -- it should return the value
        /// of the key -- if unknown it'll return null
        /// </summary>
        /// <param name="strBaseLocation">
        /// Location it's read from for troubleshooting
        /// </param>
        /// <param name="strMode">
        /// read-only: read only from the registry, 
        /// read-exception: read only throw exceptions if failure, 
        /// read-write-default: read and if key doesn't exist set it to the default, 
        /// read-write-exception: read and if key doesn't exist set it to the default and
        /// throw exception if can't write
        /// </param>
        /// <param name="strAdditionalSubKey">
        /// Any more addtitional information that we want to ensure the Location can have to use the right location for the
        /// computer
        /// </param>
        /// <param name="strKeyName">
        /// Key in question we want the read at the Location
        /// </param>
        /// <param name="obDefaultKeyValue">
        /// Default value for the key in case the key is not in the registry
        /// </param>
        /// <returns>
        /// Registry Key Value if successful -- null otherwise
        /// </returns>
        public object MyAppReadRegistryKeyClient(string strBaseLocation, string strMode, string strAdditionalSubKey, string strKeyName, object obDefaultKeyValue)
        {
            object obReturnValue = null;

            try
            {
                //Reading the subkey and key
                string strAppLocation;
                /*Opening the registry does not actually require running as an Administrator.*/
                Microsoft.Win32.RegistryKey objectRegistryKey = Microsoft.Win32.Registry.CurrentUser; //Opening the registry

                // HKEY_CURRENT_USER
                Microsoft.Win32.RegistryKey objectRegistrySubKey;
                if (objectRegistryKey != null)
                {
                    objectRegistrySubKey = objectRegistryKey.OpenSubKey("Software");
                    //Subkey 
                }
                else
                {
                    throw new ApplicationException("Can't open registry.Software");
                }

                // HKEY_CURRENT_USER.Software
                strAppLocation = this.m_strClientRegistryPath;
                if (strAdditionalSubKey != null)
                {
                    strAppLocation += strAdditionalSubKey;
                }

                Microsoft.Win32.RegistryKey objectRegistrySubSubKey;
                if (objectRegistrySubKey != null)
                {
                    objectRegistrySubSubKey = objectRegistrySubKey.OpenSubKey(strAppLocation); //Subkey
                }
                else
                {
                    throw new ApplicationException("Can't open registry.Software.Appname");
                }

                //Reading the value of a key
                if (objectRegistrySubSubKey != null)
                {
                    obReturnValue = objectRegistrySubSubKey.GetValue(strKeyName);
                }
                else
                {
                    obReturnValue = null; // if didn't exist then use the default if mode allow it
                }

                //Closing the keys
                if (obReturnValue == null) //> didn't exist use default value or exception to help the user make the key
                {
                    if (objectRegistrySubSubKey != null)
                    {
                        objectRegistrySubSubKey.Close();
                    }

                    objectRegistrySubKey.Close();
                    objectRegistryKey.Close();
                    if (strMode != null)
                    {
                        if (strMode == "read-write-default" || strMode == "read-write-exception")
                        {
                            // This calls the Client write, whose bool result is not checked. Its
                            // access failures arrive here as plain Exception.
                            this.MyAppWriteRegistryKeyClient(
                                strBaseLocation, strMode, strAdditionalSubKey, strKeyName, obDefaultKeyValue); // add it to the registry
                        }
                    }

                    // handle non-existent task names and step names -- make them the default instead of unknown
                    obReturnValue = obDefaultKeyValue; //default value is null if not set
                    return obReturnValue;
                }
                else
                {
                    objectRegistrySubSubKey.Close();
                    objectRegistrySubKey.Close();
                    objectRegistryKey.Close();
                }
            }
            catch (UnauthorizedAccessException UnauthorizedAccessError)
            {
                // Access errors are rethrown as plain Exception rather than their original types,
                // so callers cannot catch them by type.
                if (strMode == "read-write-exception" || strMode == "read-exception")
                {
                    throw new Exception(UnauthorizedAccessError.Message);
                }
            }
            catch (SecurityException SecurityError)
            {
                if (strMode == "read-write-exception" || strMode == "read-exception")
                {
                    throw new Exception(SecurityError.Message);
                }
            }
            catch (Exception Error)
            {
                if (strMode == "read-write-exception" || strMode == "read-exception")
                {
                    throw new Exception(Error.Message);
                }
            }

            return obReturnValue; //default is null unless an error occurted
        }

        /// <summary>
        /// configure MyAppWriteRegistryKey is configured to write to a non-default registry location --
        /// all writes are under Software -- the Key and KeyValue pair we pass in name will
        /// be added at that registry location -- or the key will be updated if it already exist
        /// </summary>
        /// <param name="strBaseLocation">
        /// Location for troubleshooting
        /// </param>
        /// <param name="strMode">
        /// write-only: write with no checking against overwritting existing value, 
        /// read-write-default: read and if key doesn't exist set it, 
        /// read-write-exception: read and if key doesn't exist set it and
        /// throw exception if can't write
        /// </param>
        /// <param name="strAdditionalSubKey">
        /// Any more addtitional information that we want to
        /// ensure the Location can have to use the right location for the computer
        /// </param>
        /// <param name="strKeyName">
        /// Key in question we want to be written at the Location
        /// </param>
        /// <param name="obKeyValue">
        /// Value for key to be updated to or added
        /// </param>
        public void MyAppWriteRegistryKey(string strBaseLocation, string strMode, string strAdditionalSubKey, string strKeyName, object obKeyValue)
        {
            // Declared before the try so that the finally closes them however the write ends.
            Microsoft.Win32.RegistryKey objectRegistrySubKey = null;
            Microsoft.Win32.RegistryKey objectRegistrySubSubKey = null;
            try
            {
                //Writing the subkey and key
                string strAppLocation;
                Microsoft.Win32.RegistryKey objectRegistryKey = Microsoft.Win32.Registry.CurrentUser;

                // HKEY_CURRENT_USER
                objectRegistrySubKey =
                    objectRegistryKey.OpenSubKey("Software", true);

                // HKEY_CURRENT_USER.Software
                strAppLocation = this.m_strClientRegistryPath;
                if (strAdditionalSubKey != null)
                {
                    strAppLocation += strAdditionalSubKey;
                }

                // Opened writable so SetValue can update an existing key; null means the key does
                // not exist yet.
                objectRegistrySubSubKey = objectRegistrySubKey.OpenSubKey(strAppLocation, true);
                if (objectRegistrySubSubKey == null)
                {
                    // create it
                    objectRegistrySubKey.CreateSubKey(strAppLocation).Close();
                    // CreateSubKey creates every missing key along the path, e.g. both AppName and
                    // AppName\\Video. Its key is closed and then reopened writable for SetValue.
                    objectRegistrySubSubKey = objectRegistrySubKey.OpenSubKey(strAppLocation, true);
                }

                if (objectRegistrySubSubKey != null)
                {
                    // SetValue picks the registry kind from the object type: int is stored as
                    // DWORD, string as String, string[] as MultiString and byte[] as Binary, while
                    // other types are stored as their ToString text. A null value throws
                    // ArgumentNullException, which the general catch rethrows under
                    // read-write-exception alone.
                    objectRegistrySubSubKey.SetValue(strKeyName, obKeyValue);
                }
                else
                {
                    throw new ApplicationException("Can't write to registry");
                }

                //Closing the key
                objectRegistryKey.Close();
            }
            catch (UnauthorizedAccessException UnauthorizedAccessError)
            {
                // The message is built in every mode but thrown only under read-write-exception.
                // Write-only and read-write-default drop it, and the caller gets no signal.
                // Example text: "Unauthorized Registry Access ... -- Location -- " followed by the
                // system message.
                string strMessage = "Unauthorized Registry Access -- some settings may not have been saved -- log in as Administrator and retry";
                strMessage += " -- ";
                strMessage += strBaseLocation;
                strMessage += " -- ";
                strMessage += UnauthorizedAccessError.Message;
                if (strMode == "read-write-exception")
                {
                    throw new ApplicationException(strMessage);
                }
            }
            catch (SecurityException SecurityError)
            {
                string strMessage = "Unauthorized Registry Access -- some settings may not have been saved -- log in as Administrator and retry";
                strMessage += " -- ";
                strMessage += strBaseLocation;
                strMessage += " -- ";
                strMessage += SecurityError.Message;
                if (strMode == "read-write-exception")
                {
                    throw new ApplicationException(strMessage);
                }
            }
            catch (Exception)
            {
                if (strMode == "read-write-exception")
                {
                    throw;
                }
            }
            finally
            {
                // Closes the keys also when SetValue throws, as it does for a null value.
                if (objectRegistrySubSubKey != null)
                {
                    objectRegistrySubSubKey.Close();
                }

                if (objectRegistrySubKey != null)
                {
                    objectRegistrySubKey.Close();
                }
            }
        }

        /// <summary>
        /// MyAppWriteRegistryKeyClient configure MyAppWriteRegistryKey is configured to write to a
        /// non-default registry location --
        /// all writes are under Software -- the Key and KeyValue pair we pass in name will
        /// be added at that registry location -- or the key will be updated if it already exist
        /// </summary>
        /// <param name="strBaseLocation">
        /// Location for troubleshooting
        /// </param>
        /// <param name="strMode">
        /// write-only:  write with no checking against overwritting existing
        /// value, read-write-default: read and if key doesn't exist set
        /// it, read-write-exception: read and if key doesn't exist set
        /// it and
        /// throw exception if can't write
        /// </param>
        /// <param name="strAdditionalSubKey">
        /// Any more addtitional information that we want to
        /// ensure the Location can have to use the right location for the computer
        /// </param>
        /// <param name="strKeyName">
        /// Key in question we want to be written at the Location
        /// </param>
        /// <param name="obKeyValue">
        /// Value for key to be updated to or added
        /// </param>
        /// <returns>
        /// false if failture -- true if successful
        /// </returns>
        public bool MyAppWriteRegistryKeyClient(string strBaseLocation, string strMode, string strAdditionalSubKey, string strKeyName, object obKeyValue)
        {
            // Declared before the try so that the finally closes them however the write ends.
            Microsoft.Win32.RegistryKey objectRegistrySubKey = null;
            Microsoft.Win32.RegistryKey objectRegistrySubSubKey = null;
            try
            {
                //Writing the subkey and key
                string strAppLocation;
                Microsoft.Win32.RegistryKey objectRegistryKey = Microsoft.Win32.Registry.CurrentUser;

                // HKEY_CURRENT_USER
                objectRegistrySubKey =
                    objectRegistryKey.OpenSubKey("Software", true);

                // HKEY_CURRENT_USER.Software
                strAppLocation = this.m_strClientRegistryPath;
                if (strAdditionalSubKey != null)
                {
                    strAppLocation += strAdditionalSubKey;
                }

                objectRegistrySubSubKey =
                    objectRegistrySubKey.OpenSubKey(
                        strAppLocation, true);
                if (objectRegistrySubSubKey == null)
                {
                    //create it
                    objectRegistrySubKey.CreateSubKey(strAppLocation).Close();
                    objectRegistrySubSubKey = objectRegistrySubKey.OpenSubKey(strAppLocation, true);
                }

                if (objectRegistrySubSubKey != null)
                {
                    objectRegistrySubSubKey.SetValue(strKeyName, obKeyValue);
                }
                else
                {
                    // Thrown as plain Exception so the general catch below turns it into a false
                    // return.
                    throw new Exception("Can't write to registry");
                }

                //Closing the key
                objectRegistryKey.Close();
            }
            catch (UnauthorizedAccessException UnauthorizedAccessError)
            {
                // Under write-only and read-write-default, access errors return false; under
                // read-write-exception they are thrown.
                string strMessage = "Unauthorized Registry Access -- some settings may not have been saved -- log in as Administrator and retry";
                strMessage += " -- ";
                strMessage += strBaseLocation;
                strMessage += " -- ";
                strMessage += UnauthorizedAccessError.Message;
                if (strMode == "read-write-exception")
                {
                    throw new Exception(strMessage);
                }

                return false;
            }
            catch (SecurityException SecurityError)
            {
                string strMessage = "Unauthorized Registry Access -- some settings may not have been saved -- log in as Administrator and retry";
                strMessage += " -- ";
                strMessage += strBaseLocation;
                strMessage += " -- ";
                strMessage += SecurityError.Message;
                if (strMode == "read-write-exception")
                {
                    throw new Exception(strMessage);
                }

                return false;
            }
            catch (Exception)
            {
                // Covers a null value and the failed-open case above. These never throw in any
                // mode.
                return false;
            }
            finally
            {
                // Closes the keys also when SetValue throws, as it does for a null value.
                if (objectRegistrySubSubKey != null)
                {
                    objectRegistrySubSubKey.Close();
                }

                if (objectRegistrySubKey != null)
                {
                    objectRegistrySubKey.Close();
                }
            }

            return true; //successful completion
        }
    }
}
