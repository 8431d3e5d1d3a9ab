using System;
using System.Windows.Controls;
using robotManager.Helpful;
using robotManager.Products;
using Tracker;

public class Main : IProduct
{
    private FormTracker _form;
    private bool _isLaunched = false;


    public void Initialize()
    {
        try
        {
            Logging.Status = "Tracker LOADED.";
            Logging.Write("Tracker LOADED.");

        }
        catch (Exception e)
        {
            Logging.WriteError("Tracker > Init(): " + e);
        }
    }

    public void Dispose()
    {
        try
        {
            Stop();
            Logging.Status = "Tracker UNLOADED.";
            Logging.Write("Tracker UNLOADED.");
        }
        catch (Exception e)
        {
            Logging.WriteError("Tracker > Dispose(): " + e);
        }
    }
    //Launch your product.

    public void Start()
    {
        try
        {
            _form = new FormTracker { TopMost = true };
            _isLaunched = true;
            Logging.Status = "Tracker STARTED.";
            // ShowDialog blocks until the window closes. The flag is set first so that IsStarted
            // reports true while the window is open.
            _form.ShowDialog();
        }
        catch (Exception e)
        {
            Logging.WriteError("Tracker > Start(): " + e);
        }
    }

    //Stop your product.

    public void Stop()
    {
        try
        {
            // The window is not closed here. Its timer closes it within a second, once the product
            // reports that it is no longer started.
            _isLaunched = false;
            Logging.Status = "Tracker STOPED.";
        }
        catch (Exception e)
        {
            Logging.WriteError("Tracker > Stop(): " + e);
        }
    }

    //If your product don't have any config.    
    public UserControl Settings
    {
        get { return null; }
    }
    //Is your Start() function used or not ?
    public bool IsStarted
    {
        get { return _isLaunched; }
    }
}
