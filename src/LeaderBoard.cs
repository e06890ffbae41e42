/*
 * Holds one leaderboard's data as plain get/set properties over private fields: ranked gangBO
 * entries, the user's position against a total count, seconds left for daily, weekly and monthly
 * periods, one LeaderboarRewardBO list per period, and four long values labelled top 1, 5, 20 and
 * 50 percent. No property checks or derives anything, and each setter just stores the value. Only
 * _listGang and the three reward lists start non-null.
 */
using System;
using System.Collections;
using System.Collections.Generic;


public class LeaderBoard
{
    /// <summary>
    /// Starts as an empty list, unlike _arrListOfGangBO, which stays null until its setter runs;
    /// that one is an untyped ArrayList, so items read from it need a cast.
    /// </summary>
    private List<gangBO> _listGang = new List<gangBO>();
    private int _limitSize;
    private int _type;
    private ArrayList _arrListOfGangBO;
    private int _leaderBoardCategory;
    private string _name;
    private int _count;
    private int _UserPosition;
    private double _totalUserCount;

    /// <summary>
    /// Three separate countdowns in seconds, one per period; nothing in this class decrements them,
    /// so each keeps whatever value was last set.
    /// </summary>
    private double _WeeklyRemainingSeconds;
    private double _dailyRemainingSeconds;
    private double _MonthlyRemainingSeconds;


    /// <summary>
    /// One reward list per period; the constructor creates each one empty, but a setter can still
    /// replace any of them with null.
    /// </summary>
    private List<LeaderboarRewardBO> _dilyRewardLeaderBoard;
    private List<LeaderboarRewardBO> _WeeklyRewardLeaderBoard;
    private List<LeaderboarRewardBO> _MonthlyRewardLeaderBoard;

    /// <summary>
    /// Stored as long, so a fractional value must be rounded before it is set.
    /// </summary>
    private long _Top1Percent;
    private long _Top5Percent;
    private long _Top20Percent;
    private long _Top50Percent;


    /// <summary>
    /// Assigning through the properties has the same effect as assigning the fields, since the
    /// setters only store the value; ListGang is already initialised by its field, while
    /// ArrListOfGangBO is left null.
    /// </summary>
    public LeaderBoard()
    {
        WeeklyRewardLeaderBoard = new List<LeaderboarRewardBO>();
        dilyRewardLeaderBoard = new List<LeaderboarRewardBO>();
        MonthlyRewardLeaderBoard = new List<LeaderboarRewardBO>();
    }

    public int leaderBoardCategory
    {
        get
        {
            return _leaderBoardCategory;
        }
        set
        {
            _leaderBoardCategory = value;
        }
    }

    public string name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }

    public int count
    {
        get
        {
            return _count;
        }
        set
        {
            _count = value;
        }
    }

    public int UserPosition
    {
        get
        {
            return _UserPosition;
        }
        set
        {
            _UserPosition = value;
        }
    }


    public double TotalUserCount
    {
        get
        {
            return _totalUserCount;
        }
        set
        {
            _totalUserCount = value;
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, so changes made through the getter alter this
    /// leaderboard's contents.
    /// </summary>
    public List<gangBO> ListGang
    {
        get
        {
            return _listGang;
        }
        set
        {
            _listGang = value;
        }
    }

    public int LimitSize
    {
        get
        {
            return _limitSize;
        }
        set
        {
            _limitSize = value;
        }
    }

    public int Type
    {
        get
        {
            return _type;
        }
        set
        {
            _type = value;
        }
    }

    /// <summary>
    /// Reading this straight after construction gives null, not an empty list.
    /// </summary>
    public ArrayList ArrListOfGangBO
    {
        get
        {
            return _arrListOfGangBO;
        }
        set
        {
            _arrListOfGangBO = value;
        }
    }




    public double WeeklyRemainingSeconds
    {
        get
        {
            return _WeeklyRemainingSeconds;
        }
        set
        {
            _WeeklyRemainingSeconds = value;
        }
    }

    public double dailyRemainingSeconds
    {
        get
        {
            return _dailyRemainingSeconds;
        }
        set
        {
            _dailyRemainingSeconds = value;
        }
    }

    public double MonthlyRemainingSeconds
    {
        get
        {
            return _MonthlyRemainingSeconds;
        }
        set
        {
            _MonthlyRemainingSeconds = value;
        }
    }



    public List<LeaderboarRewardBO> dilyRewardLeaderBoard
    {
        get
        {
            return _dilyRewardLeaderBoard;
        }
        set
        {
            _dilyRewardLeaderBoard = value;
        }
    }

    public List<LeaderboarRewardBO> WeeklyRewardLeaderBoard
    {
        get
        {
            return _WeeklyRewardLeaderBoard;
        }
        set
        {
            _WeeklyRewardLeaderBoard = value;
        }
    }

    public List<LeaderboarRewardBO> MonthlyRewardLeaderBoard
    {
        get
        {
            return _MonthlyRewardLeaderBoard;
        }
        set
        {
            _MonthlyRewardLeaderBoard = value;
        }
    }

    public long Top1Percent
    {
        get
        {
            return _Top1Percent;
        }
        set
        {
            _Top1Percent = value;
        }
    }

    public long Top5Percent
    {
        get
        {
            return _Top5Percent;
        }
        set
        {
            _Top5Percent = value;
        }
    }

    public long Top20Percent
    {
        get
        {
            return _Top20Percent;
        }
        set
        {
            _Top20Percent = value;
        }
    }

    public long Top50Percent
    {
        get
        {
            return _Top50Percent;
        }
        set
        {
            _Top50Percent = value;
        }
    }
}
