/*
 * Carries the row and column of a clicked board square as event arguments; both are set once by
 * the constructor and exposed read-only.
 */
using System;

namespace GameGraphicsHelpers.Events
{
    public class GameBoardClick : EventArgs
    {
        private int m_nRow;
        private int m_nColumn;

        public virtual int Row
        {
            get { return m_nRow; }
        }
        public virtual int Column
        {
            get { return m_nColumn; }
        }

        public GameBoardClick(
            int row
            ,int column
            )
        {
            m_nRow = row;
            m_nColumn = column;
        }
    }
}
