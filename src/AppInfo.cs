/// <summary>
/// Plain holder of values for one app: a numeric id, type and latest build number, a URL, and three
/// strings; each property reads and writes its own backing field with no checks.
/// </summary>
public class AppInfo
{
	private int _appId;
	private int _appType;
	private int _latestBuildNumber;
	private string appURL;

    private string _isUpdateAvailable;
    private string _alertMessage;
    private string _clearList;

    /// <summary>
    /// Only the three ints and the URL get defaults here; _isUpdateAvailable, _alertMessage and
    /// _clearList stay null until set, so readers of those properties must allow for null.
    /// </summary>
    public AppInfo()
    {
        appId = 0;
        _appType = 0;
        _latestBuildNumber = 0;
        appURL = string.Empty;
    }

   

	public int appId{
		get{
			return _appId;
		}set{
			_appId = value;
		}
	}



	public int appType{
		get{
			return _appType;
		}set{
			_appType = value;
		}
	}

	public int latestBuildNumber{
		get{
            return _latestBuildNumber;
		}
		set{
            _latestBuildNumber = value;
		}
	}


    public string marketURL
    {
        get
        {
            return appURL;
        }
        set
        {
            appURL = value;
        }
    }

   
    /// <summary>
    /// Held as a string, not a bool, so its value is text and cannot be tested directly as true or
    /// false.
    /// </summary>
    public string isUpdateAvailable
    {
        get
        {
            return _isUpdateAvailable;
        }
        set
        {
            _isUpdateAvailable = value;
        }
    }

     public string message
    {
        get
        {
            return _alertMessage;
        }
        set
        {
            _alertMessage = value;
        }
    }

     public string isResetLocalLists
     {
         get
         {
             return _clearList;
         }
         set
         {
             _clearList = value;
         }
     }



}
