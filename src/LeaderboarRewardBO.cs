/// <summary>
/// Describes one leaderboard reward as plain properties: an id, a leaderboard type and category,
/// the position it applies to, gold, cash and item amounts, and a description. LeaderBoard keeps
/// one list of these for each of its daily, weekly and monthly periods. Each setter stores its
/// value unchecked; the empty constructor leaves the numbers at zero and discription null.
/// </summary>
public class LeaderboarRewardBO
{
    private int _id;
    private int _leaderboardType;
    private int _Category;
    /// <summary>
    /// Gold is a whole-number int while _cash below is a double, so only cash rewards can hold
    /// fractions.
    /// </summary>
    private int _gold;
    private int _position;
    private string _discription;
    private double _cash;
    private int _itemid;
    public LeaderboarRewardBO()
    { }

     public int id
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }

     public int leaderboardType
    {
        get
        {
            return _leaderboardType;
        }
        set
        {
            _leaderboardType = value;
        }
    }

    public int Category
    {
        get
        {
            return _Category;
        }
        set
        {
            _Category = value;
        }
    }

     public int gold
     {
         get
         {
             return _gold;
         }
         set
         {
             _gold = value;
         }
     }

     public int position
     {
         get
         {
             return _position;
         }
         set
         {
             _position = value;
         }
     }

     public string discription
     {
         get
         {
             return _discription;
         }
         set
         {
             _discription = value;
         }
     }

     public double cash
     {
         get
         {
             return _cash;
         }
         set
         {
             _cash = value;
         }
     }

     public int itemid
     {
         get
         {
             return _itemid;
         }
         set
         {
             _itemid = value;
         }
     }



}
