/*
 * Carries the text about to be written; a saving handler may replace it through TextToSave before
 * writing.
 */
namespace SelraRio
{
    public class DocumentFileSavingEventArgs
    {
        private string m_TextToSave;

        public string TextToSave
        {
            get { return m_TextToSave; }
            set { m_TextToSave = value; }
        }

        public DocumentFileSavingEventArgs(string text)
        {
            m_TextToSave = text;
        }
    }
}
