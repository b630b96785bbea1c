using Fireball.CodeEditor.SyntaxFiles;

namespace SelraRio
{
    /// <summary>
    /// Provide Information about a file
    /// about to get saved
    /// </summary>
    public class DocumentFileSavingEventArgs
    {


        DocumentItem m_Document;


        /// <summary>
        /// The document that is saving
        /// </summary>
        public DocumentItem DocumentItem
        {
            get { return m_Document; }
        }


        #region Constructor

        public DocumentFileSavingEventArgs(DocumentItem document)
        {
            m_Document = document;
            
        }

        #endregion

    }
}
