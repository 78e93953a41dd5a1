using System;

namespace TicTacToeBoard
{
  /// <summary>
  /// Provide a way to generate a random number within a specified
  /// range.
  /// </summary>
  public abstract class TTTRandom
  {
    // Allow only static methods
    private TTTRandom()
    {
    }

    // Provide the single instance of the random number generator.
    private static Random s_random = new Random(DateTime.Now.Millisecond);

    /// <summary>
    /// Convenience method to hide the Next method on the Random class.
    /// </summary>
    /// <param name="low">low limit</param>
    /// <param name="high">high limit</param>
    /// <returns>An integer in the range of low to high-1, inclusive</returns>
    public static int Next(int low, int high) 
    { 
      // The upper limit is exclusive, so Next(0, 9) gives 0 to 8. All callers share one generator
      // seeded from the current millisecond.
      return s_random.Next(low,high); 
    }

    /// <summary>
    /// Convenience method to produce a probability-based None/Some
    /// event generator.
    /// </summary>
    public static bool YesOrNo
    {
      get { return (s_random.Next(0, 100) > 50); }
    }
  }
}
