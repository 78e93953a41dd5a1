namespace GameHelpers {

    /// <summary>
    /// Names a localized string: the resource it is read from and its key there.
    /// </summary>
    public class i18nParams {

        public i18nParams(string resource, string key) {
            m_resource = resource;
            m_key = key;
        }

        /// <summary>
        /// Full name of the resource, such as "TicTacToe.TicTacToeResource".
        /// </summary>
        public virtual string Resource {
            get { return m_resource; }
        }

        public virtual string Key {
            get { return m_key; }
        }

        private string m_resource;
        private string m_key;
    }
}
