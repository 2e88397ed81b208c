/*
 * Resolves the preset folder for the current model type under the user's Documents folder and
 * tries to create it when it is missing. The constants give the file pattern, file-dialog filter
 * and folder name that preset browsing uses.
 */
using System;
using System.IO;
using System.Text;

namespace GARDENIA.Effectors
{
    public class UserPresetDataManagement
    {
        public const String presetFileExtensionName = "*.xml";
        public const String presetFileFilter = "CyleLin DSP preset files(*.xml)|*.xml";
        public const String CylelinDSPFolder = "CyleLin DSP";
        public readonly BelreLioEffectorModel mEffectorModel;

        public UserPresetDataManagement(BelreLioEffectorModel mEffectorModel_)
        {
            mEffectorModel = mEffectorModel_;
        }

        /// <summary>
        /// The path is rebuilt from currModelType on every read. Any failure to create the folder
        /// is ignored, so the returned path may not exist.
        /// </summary>
        public String presetDataFileDir
        {
            get
            {
                String fileDir = GetPresetDataFileDir(mEffectorModel.currModelType);
                try
                {
                    if (!Directory.Exists(fileDir))
                        Directory.CreateDirectory(fileDir);
                }
                catch (Exception)
                {
                }
                return fileDir;
            }
        }

        /// <summary>
        /// Builds My Documents\CyleLin DSP\&lt;model&gt;\ with a trailing separator, adding one
        /// after the base path only when it lacks it.
        /// </summary>
        private String GetPresetDataFileDir(String model)
        {
            // With a Documents path of C:\Docs and model "KX", the result is C:\Docs\CyleLin
            // DSP\KX\.
            String directorySeparator = Path.DirectorySeparatorChar.ToString();
            String userPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal); // MyDocument folder
            StringBuilder builder = new StringBuilder(userPath);
            if (!userPath.EndsWith(directorySeparator))
                builder.Append(directorySeparator);
            builder.Append(CylelinDSPFolder);
            builder.Append(directorySeparator);
            // An empty model string gives the shared CyleLin DSP folder itself.
            builder.Append(model);
            builder.Append(directorySeparator);

            return builder.ToString();
        }
    }
}
