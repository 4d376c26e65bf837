/*
 * Holds a respons whose Response dictionary starts empty, so callers can add entries straight
 * away; the setter may swap in another instance.
 */
using System.Collections.Generic;

public class FinalServerResponse
{
    private respons _ServerResponse;
    public FinalServerResponse()
    {
        _ServerResponse = new respons();
        _ServerResponse.Response = new Dictionary<string, string>();
    }

    #region Public_Properties

    public respons ServerResponse
    {
        get { return _ServerResponse; }
        set { _ServerResponse = value; }
    }
    #endregion
}
