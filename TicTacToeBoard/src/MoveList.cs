using System.Collections;

namespace TicTacToeBoard
{
  /// <summary>
  /// A thin wrapper around the ArrayList class, so
  /// the user doesn't see the ArrayList directly.
  /// </summary>
  public class MoveList:System.Collections.IEnumerable
  {
    private ArrayList m_list;

    /// <summary>
    /// Retrieve the move at the index.
    /// </summary>
    /// <param name="index">The index into the list</param>
    /// <returns>The move at the index</returns>
    public virtual TTTMoveBase this[int index]
    {
      get { return (TTTMoveBase)m_list[index]; }
    }

    /// <summary>
    /// Retrieve the total count of elements in the list.
    /// </summary>
    public virtual int Count
    {
      get { return m_list.Count; }
    }

    /// <summary>
    /// Retrieve the lowest value move in the list.
    /// If there's a tie, return one randomly.
    /// </summary>
    public virtual TTTMoveBase WorstMove
    {
      get
      {
        // The list must hold at least one move; on an empty list the ArrayList indexer throws.
        TTTMoveBase move = this[0];

        for(int i = 1; i < Count; i++)
        {
          TTTMoveBase temp = this[i];

          // A tie replaces the current pick only when the coin flip says yes, so which of several
          // equal moves comes back varies between calls.
          if(temp.Value < move.Value)
            move = temp;
          else if(temp.Value == move.Value && TTTRandom.YesOrNo)
            move = temp;
        }

        return move;
      }
    }

    /// <summary>
    /// Retrieve the highest value move in the list.
    /// If there's a tie, return one randomly.
    /// </summary>
    public virtual TTTMoveBase BestMove
    {
      get
      {
        // This mirrors WorstMove with the comparison reversed and has the same non-empty
        // requirement.
        TTTMoveBase move = this[0];

        for(int i = 1; i < Count; i++)
        {
          TTTMoveBase temp = this[i];

          if(temp.Value > move.Value)
            move = temp;
          else if(temp.Value == move.Value && TTTRandom.YesOrNo)
            move = temp;
        }

        return move;
      }
    }

    /// <summary>
    /// Allow the user to create an empty list.
    /// </summary>
    public MoveList()
    {
      // Create the list.
      m_list = new ArrayList();
    }

    /// <summary>
    /// Add a move to the list.
    /// </summary>
    /// <param name="move">The move to add to the list</param>
    /// <returns>The index in the list to which the move
    /// was added</returns>
    public virtual int Add(TTTMoveBase move)
    {
      return m_list.Add(move);
    }

    /// <summary>
    /// Implement IEnumerable.
    /// </summary>
    /// <returns>The enumerator for this class</returns>
    public virtual MyEnumerator GetEnumerator()
    {
      // Returning the concrete enumerator lets foreach over a MoveList yield TTTMoveBase without a
      // cast.
      return new MyEnumerator(this);
    }

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
    {
      return GetEnumerator();
    }
    #endregion

    /// <summary>
    /// Implement IEnumerator.
    /// A foreach loop can loop through the moves in the list.
    /// </summary>
    public class MyEnumerator:System.Collections.IEnumerator 
    {
      private int m_nIndex;
      private MoveList m_collection;

      /// <summary>
      /// Create an enumerator over a move list.
      /// </summary>
      /// <param name="coll">The MoveList to use with the enumerator</param>
      public MyEnumerator(MoveList coll) 
      {
        m_collection = coll;
        // The enumerator starts before the first element, so Current is valid only after MoveNext
        // has returned true.
        m_nIndex = -1;
      }

      /// <summary>
      /// Implement the Reset method from IEnumerator.
      /// </summary>
      public void Reset()  
      {
        m_nIndex = -1;
      }

      /// <summary>
      /// Tell the enumerator whether there is anything more to iterate.
      /// </summary>
      /// <returns>true == more; false == finished</returns>
      public bool MoveNext() 
      {
        m_nIndex++;
        // Count is read on every call, so moves added during enumeration are still visited.
        return (m_nIndex < m_collection.Count);
      }

      /// <summary>
      /// Return a TTTMoveBase element to the user.
      /// </summary>
      public TTTMoveBase Current 
      {
        get 
        {
          return(m_collection[m_nIndex]);
        }
      }

      /// <summary>
      /// Implement IEnumerator.Current
      /// </summary>
      object System.Collections.IEnumerator.Current 
      {
        get 
        {
          return(Current);
        }
      }
    }
  }
}
