/*
 * Ranks game-search results by outcome, then by winning-path flag, then by depth, and treats two
 * results as equal only when all three fields match.
 */
namespace TicTacToeBoard {
  public abstract class TTTValueBase {
    /// <summary>
    /// Declaration order sets the ranking used by &lt;, from undefined lowest to infinity highest.
    /// </summary>
    public enum Value { undefined, minusInfinity, tie, infinity }

    private Value m_value;
    private bool m_bWinningPath;
    private int  m_depth;

    public virtual bool IsMax {
      get { return m_value == Value.infinity; }
    }
    public virtual bool IsMin {
      get { return m_value == Value.minusInfinity; }
    }
    public virtual bool WinningPath {
      get { return m_bWinningPath; }
      set { m_bWinningPath = value; }
    }

    protected TTTValueBase() {
      m_value = Value.undefined;
      m_bWinningPath = false;
      m_depth = -1;
    }
    protected TTTValueBase(Value v, bool winning, int depth) {
      m_value = v;
      m_bWinningPath = winning;
      m_depth = depth;
    }
    public static bool operator ==(TTTValueBase one, TTTValueBase two) {
      // Casting to object avoids recursing into this operator, so two nulls are equal and one null
      // is not.
      if ((object)one == null || (object)two == null) return (object)one == (object)two;
      return (one.m_value == two.m_value) && (one.m_bWinningPath == two.m_bWinningPath) && (one.m_depth == two.m_depth);
    }
    public override bool Equals(object o) {
      if (o == null) return false;
      TTTValueBase tmp = o as TTTValueBase;
      if (tmp == null) return false;
      return (this == tmp);
    }
    public static bool operator !=(TTTValueBase one, TTTValueBase two) {
      return !(one == two);
    }
    public static bool operator <(TTTValueBase one, TTTValueBase two) {
      if (one.m_value < two.m_value)   return true;
      if (one.m_value > two.m_value)   return false;
      // With equal outcomes, the side on a winning path ranks higher.
      if (one.m_bWinningPath != two.m_bWinningPath) return two.m_bWinningPath;
      // Then the smaller depth ranks higher: infinity at depth 2 beats infinity at depth 5.
      return one.m_depth > two.m_depth;
    }
    public static bool operator >(TTTValueBase one, TTTValueBase two) {
      return (!(one < two)) && (!(one == two));
    }
  }
}
