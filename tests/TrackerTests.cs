using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using robotManager.Helpful;
using robotManager.Products;
using Tracker;
using wManager.Wow.Enums;
using wManager.Wow.ObjectManager;
using Xunit;
using HostTracker = wManager.Wow.Helpers.Tracker;

// The tests share the host stand-in's static state and the Windows Forms message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TrackerTests
{
    [Fact]
    public void StartShowsTheWindowUntilTheProductStops()
    {
        global::Main product = new global::Main();
        Products.LoadProduct(product);
        product.Initialize();
        Assert.Equal("Tracker LOADED.", Logging.Status);

        // The host stops the product: the window's timer closes it and Start() returns.
        RunInWindow(product, form =>
        {
            Assert.True(product.IsStarted);
            Assert.Equal("Tracker STARTED.", Logging.Status);
            // Stop is called from inside the tick, while Start() is still running. RunInWindow's
            // second tick then fails the test if the window is still open.
            product.Stop();
        });
        Assert.Equal("Tracker STOPED.", Logging.Status);

        // The user closes the window: the product is stopped through the host.
        RunInWindow(product, form => form.Close());
        Assert.False(product.IsStarted);

        product.Dispose();
        Assert.Equal("Tracker UNLOADED.", Logging.Status);
    }

    [Fact]
    public void CreatureCategoriesAreHandedToTheTracker()
    {
        // The flags are set to Beasts before the window opens. Checking for 0 inside the window
        // shows that opening it resets creature tracking to none.
        HostTracker.TrackCreatureFlags(new List<string> { "Beasts" });
        RunInWindow(form =>
        {
            Assert.Equal((TrackCreatureFlags)0, HostTracker.CreatureFlags);
            ListBox categories = Find<ListBox>(form, "listBoxCreatureFlags");
            ListBox chosen = Find<ListBox>(form, "listBoxCreatureChosen");

            categories.SelectedItem = "Beasts";
            Find<Button>(form, "buttonAddCreature").PerformClick();
            categories.SelectedItem = "Dragons";
            Find<Button>(form, "buttonAddCreature").PerformClick();
            // Dragons is still selected for this third click, yet the chosen list keeps two items,
            // so a category already chosen is not added again.
            Find<Button>(form, "buttonAddCreature").PerformClick();
            Assert.Equal(new[] { "Beasts", "Dragons" }, chosen.Items.Cast<string>());
            // With the stub's values this is 1 | 2 = 3.
            Assert.Equal(TrackCreatureFlags.Beasts | TrackCreatureFlags.Dragons, HostTracker.CreatureFlags);

            chosen.SelectedItem = "Beasts";
            Find<Button>(form, "buttonDelCreature").PerformClick();
            // Only Dragons (2) is left, matching the one category still chosen.
            Assert.Equal(TrackCreatureFlags.Dragons, HostTracker.CreatureFlags);
        });
    }

    [Fact]
    public void ObjectCategoriesAreHandedToTheTracker()
    {
        HostTracker.TrackObjectFlags(new List<string> { "Herbs" });
        RunInWindow(form =>
        {
            Assert.Equal((TrackObjectFlags)0, HostTracker.ObjectFlags);
            ListBox categories = Find<ListBox>(form, "listBoxObjectFlags");

            categories.SelectedItem = "Herbs";
            Find<Button>(form, "buttonAddObject").PerformClick();
            categories.SelectedItem = "Treasure";
            Find<Button>(form, "buttonAddObject").PerformClick();
            // Herbs | Treasure is 1 | 4 = 5.
            Assert.Equal(TrackObjectFlags.Herbs | TrackObjectFlags.Treasure, HostTracker.ObjectFlags);

            Find<ListBox>(form, "listBoxObjectChosen").SelectedItem = "Herbs";
            Find<Button>(form, "buttonDelObject").PerformClick();
            Assert.Equal(TrackObjectFlags.Treasure, HostTracker.ObjectFlags);
        });
    }

    [Fact]
    public void UnitsOfListedNamesAreMarkedTracked()
    {
        WoWUnit wolf = new WoWUnit("Wolf");
        // Boar is marked before the window opens but is never listed. After a tick it is unmarked,
        // so each tick sets every unit's mark from whether its name is listed.
        WoWUnit boar = new WoWUnit("Boar") { IsTracked = true };
        // The units go into the shared static list. The finally block empties it so that other
        // tests do not see them.
        ObjectManager.Units.AddRange(new[] { wolf, boar });
        try
        {
            RunInWindow(form =>
            {
                TextBox name = Find<TextBox>(form, "textBoxAdd");
                ListBox listed = Find<ListBox>(form, "listBoxTracked");
                Button add = Find<Button>(form, "buttonAddTracked");

                // A name that is only whitespace adds nothing.
                name.Text = "   ";
                add.PerformClick();
                Assert.Empty(listed.Items);
                name.Text = "Wolf";
                add.PerformClick();
                Assert.Equal("", name.Text);
                // Adding Wolf a second time still leaves one entry.
                name.Text = "Wolf";
                add.PerformClick();
                Assert.Equal(new[] { "Wolf" }, listed.Items.Cast<string>());

                // Marks change on the window's timer tick, not on the click.
                WaitForTick();
                Assert.True(wolf.IsTracked);
                Assert.False(boar.IsTracked);

                listed.SelectedItem = "Wolf";
                Find<Button>(form, "buttonDelTracked").PerformClick();
                Assert.Empty(listed.Items);

                // Emptying the list clears the marks it set.
                WaitForTick();
                Assert.False(wolf.IsTracked);
            });
        }
        finally
        {
            ObjectManager.Units.Clear();
        }
    }

    [Fact]
    public void LabelsStandOverTheirLists()
    {
        RunInWindow(form =>
        {
            Assert.Equal("Track Creatures : ", Find<Label>(form, "label3").Text);
            Assert.Equal("Track Objects : ", Find<Label>(form, "label2").Text);
            Assert.Equal("Listed : ", Find<Label>(form, "label1").Text);
        });
    }

    /// <summary>
    /// The string indexer searches only the form's direct children and gives null for an unknown
    /// name. The failure then shows up where the control is used.
    /// </summary>
    private static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls[name];
    }

    // Lets the window's one-second timer tick.
    private static void WaitForTick()
    {
        // 1500 ms covers one tick of a one-second timer with time to spare. This loop runs inside
        // a tick handler, so DoEvents is what lets the window's messages be handled.
        DateTime end = DateTime.Now.AddMilliseconds(1500);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    // Opens the window as the host does, runs the steps inside its message loop, then closes it.
    private static void RunInWindow(Action<Form> steps)
    {
        global::Main product = new global::Main();
        Products.LoadProduct(product);
        RunInWindow(product, form =>
        {
            steps(form);
            form.Close();
        });
    }

    // Runs the steps once the window is open; the window must close within three seconds after.
    private static void RunInWindow(global::Main product, Action<Form> steps)
    {
        bool ran = false;
        bool leftOpen = false;
        Exception error = null;
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            timer.Tick += (sender, e) =>
            {
                // The timer is stopped first so that a DoEvents call inside the steps cannot run
                // this handler again.
                timer.Stop();
                Form form = Application.OpenForms.OfType<FormTracker>().FirstOrDefault();
                // A first tick with no form leaves ran false, so the test fails as "did not open".
                // A later tick that still finds the form records leftOpen and closes the window so
                // that Start() can return.
                if (form == null || ran)
                {
                    leftOpen = form != null;
                    form?.Close();
                    return;
                }
                ran = true;
                try
                {
                    steps(form);
                }
                catch (Exception ex)
                {
                    // Closing the window on failure lets Start() return, and the error is rethrown
                    // after it.
                    error = ex;
                    form.Close();
                }
                // The second tick, 3 s later, is the deadline for the window to close.
                timer.Interval = 3000;
                timer.Start();
            };
            timer.Start();
            product.Start();
        }
        if (error != null)
        {
            // Rethrowing through ExceptionDispatchInfo keeps the stack trace from inside the
            // steps.
            ExceptionDispatchInfo.Capture(error).Throw();
        }
        Assert.True(ran, "The window did not open.");
        Assert.False(leftOpen, "The window did not close.");
    }
}
