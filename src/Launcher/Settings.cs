/*
 * Stores four pieces of text for the program: header instruction text, a standard error message, a
 * launch error message and remove-programs text. The constructor and each setter turn null into
 * "", so the getters never return null. Clear puts every field back to "".
 */
using System.Windows.Forms;

namespace Launcher
{
    class Settings //Class defined program text settings, including all constructors and methods
    {
        //Variables
        private string headerInstructionText;
        private string standardErrorString;
        private string launchErrorString;
        private string removeProgramsText;

        //Constructors
        public Settings()
        {
            headerInstructionText = "";
            standardErrorString = "";
            launchErrorString = "";
            removeProgramsText = "";
        }

        /// <summary>
        /// Each argument is checked on its own, so a null in one position only empties that field
        /// and the others keep their values.
        /// </summary>
        public Settings(string hText, string error, string launchError, string rText)
        {
            //Do checks on the passed in variables to make sure they aren't null
            if (hText == null)
                headerInstructionText = "";
            else
                headerInstructionText = hText;

            if (error == null)
                standardErrorString = "";
            else
                standardErrorString = error;

            if (launchError == null)
                launchErrorString = "";
            else
                launchErrorString = launchError;

            if (rText == null)
                removeProgramsText = "";
            else
                removeProgramsText = rText;
        }

        //Primary methods
        public void SetHeaderInstructionText(string hText)
        {
            if (hText == null)
                headerInstructionText = "";
            else
                headerInstructionText = hText;
        }

        public void SetStandardErrorString(string error)
        {
            if (error == null)
                standardErrorString = "";
            else
                standardErrorString = error;
        }

        public void SetLaunchErrorString(string error)
        {
            if (error == null)
                launchErrorString = "";
            else
                launchErrorString = error;
        }

        public void SetRemoveProgramsText(string rText)
        {
            if (rText == null)
                removeProgramsText = "";
            else
                removeProgramsText = rText;
        }

        public string GetHeaderInstructionText()
        {
            // Returned without a null check, because every path that writes this field has already
            // turned null into "".
            return headerInstructionText;
        }

        public string GetStandardErrorString()
        {
            return standardErrorString;
        }

        public string GetLaunchErrorString()
        {
            return launchErrorString;
        }

        public string GetRemoveProgramsText()
        {
            return removeProgramsText;
        }

        /// <summary>
        /// Gives the same state as the parameterless constructor, so one instance can be reused.
        /// </summary>
        public void Clear()
        {
            headerInstructionText = "";
            standardErrorString = "";
            launchErrorString = "";
            removeProgramsText = "";
        }
    }
}
