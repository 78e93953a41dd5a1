using System;
using System.Collections;
using System.Drawing;
using System.Threading;

namespace GameGraphicsHelpers.Panels
{
  /// <summary>
  /// The absolute discrete game piece to place on a GameSquareBoard.
  /// </summary>
    public class GameSquarePiece
    {
        /// <summary>
        /// Images are cached by path and shared across every piece, so pieces that use one file
        /// hold the same Image object.
        /// </summary>
        private static Hashtable s_imageHashtable = new Hashtable();
        private int m_row;
        private Mutex m_rowLock;
        private int m_column;
        private Mutex m_columnLock;
        private int m_border;
        private Mutex m_borderLock;
        private Image m_pieceImage;
        private Mutex m_pieceImageLock;

        /// <summary>
        /// The pathname of the image to use when drawing this game piece.
        /// </summary>
        public virtual string ImagePath
        {
            set
            {
                // Try getting the image from the hash table.
                Image img = null;
                lock (s_imageHashtable)
                {
                    // A missing key returns null and falls through to loading from disk.
                    img = (Image)s_imageHashtable[value];
                }

                if (img != null)
                {
                    lock (m_pieceImageLock)
                    {
                        m_pieceImage = img;
                    }
                }
                else
                {
                    try
                    {
                        // A file that will not load keeps the current image, and nothing is
                        // cached.
                        Image i = new Bitmap(value);
                        lock (m_pieceImageLock)
                        {
                            m_pieceImage = i;
                        }

                        if (i != null)
                        {
                            lock(s_imageHashtable)
                            {
                                // Two threads loading the same new path can both reach this point,
                                // and the second Add throws on the duplicate key, which the catch
                                // swallows.
                                s_imageHashtable.Add(value, i);
                            }
                        }
                    }
                    catch(Exception) { }
                }
            }
        }

        /// <summary>
        /// The GameSquareBoard references this property in order to draw it.
        /// </summary>
        public virtual Image PieceImage
        {
            get
            {
                lock (m_pieceImageLock)
                {
                    return m_pieceImage;
                }
            }
        }

        /// <summary>
        /// The row location of the piece.
        /// </summary>
        public virtual int Row
        {
            get
            {
                lock (m_rowLock)
                {
                    return m_row;
                }
            }
            set
            {
                lock (m_rowLock)
                {
                    m_row = value;
                }
            }
        }

        /// <summary>
        /// The column location of the piece.
        /// </summary>
        public virtual int Column
        {
            get
            {
                lock (m_columnLock)
                {
                    return m_column;
                }
            }
            set
            {
                lock (m_columnLock)
                {
                    m_column = value;
                }
            }
        }

        /// <summary>
        /// Virtual property defaulting to 5, representing a buffer around the piece. 
        /// </summary>
        public virtual int Border
        {
            get
            {
                lock (m_borderLock)
                {
                    return m_border;
                }
            }
            set
            {
                lock (m_borderLock)
                {
                    m_border = value;
                }
            }
        }

        /// <summary>
        /// This method is for board games that are viewed from an angle.
        /// </summary>
        public virtual Rectangle Location(
            Rectangle board
            , GameSquarePiece piece
            )
        {
            return new Rectangle();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public GameSquarePiece()
        {
            m_row = 0;
            m_rowLock = new Mutex();
            m_column = 0;
            m_columnLock = new Mutex();
            m_border = 5;
            m_borderLock = new Mutex();
            m_pieceImage = null;
            m_pieceImageLock = new Mutex();
        }
    } // end class GameSquarePiece definition.
} // end namespace over-all implementation.
