/*
 * Holds one news record as plain properties over private fields: integer ids, a sent value, news
 * title and text, a timestamp, and gold, cash and item amounts. Every setter just stores its
 * value; the empty constructor leaves numbers at zero, strings null and datetime at
 * DateTime.MinValue.
 */
using System;


public class LeaderBoardNewsBo
{
    private int _id;
    private int _gangid;
    /// <summary>
    /// An int rather than a bool, so it can hold values other than zero and one.
    /// </summary>
    private int _sent;
    private string _news;
    private DateTime _datetime;

    private int _gold;
    private double _cash;
    /// <summary>
    /// A double, unlike the int ids beside it, so checking it against whole-number category codes
    /// means comparing floating-point values for equality.
    /// </summary>
    private double _newscategory;
    private string _newsTitle;
    private int _itemid;
    public LeaderBoardNewsBo()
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

    public int gangid
    {
        get
        {
            return _gangid;
        }
        set
        {
            _gangid = value;
        }
    }

    public int sent
    {
        get
        {
            return _sent;
        }
        set
        {
            _sent = value;
        }
    }


    public string news
    {
        get
        {
            return _news;
        }
        set
        {
            _news = value;
        }
    }


    public DateTime datetime
    {
        get
        {
            return _datetime;
        }
        set
        {
            _datetime = value;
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

    public double newscategory
    {
        get
        {
            return _newscategory;
        }
        set
        {
            _newscategory = value;
        }
    }

    public string newsTitle
    {
        get
        {
            return _newsTitle;
        }
        set
        {
            _newsTitle = value;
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
