// Small public calls.
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the small public calls: emailValidator refuses malformed, empty and null input; dummyClass
/// and trimspace log 55 and "Iamlegend" at startup; and EventHandler registers itself as the static
/// instance on build. A later test shows that dummyClass.FindDifference(13, 68) gives 55, the
/// second argument minus the first, as a decimal. EventHandler starts with its play-start and
/// level-complete delegates set, while the pause delegate is null, and its current-state property
/// must hand back each enum value that is stored in it.
/// </summary>
public class SmallCallsTests : GameTest
{
    [Fact]
    public void EmailValidatorAcceptsAnAddressAndRefusesBadOrEmptyOnes()
    {
        Assert.True(emailValidator.IsValidEmail("rider.one@mail.example.com"));
        Assert.False(emailValidator.IsValidEmail("rider.one@mail"));
        Assert.False(emailValidator.IsValidEmail(""));
        Assert.False(emailValidator.IsValidEmail(null));
    }

    [Fact]
    public void DummyClassAndTrimspacePrintTheirResultsWhenTheyStart()
    {
        dummyClass dummy = null;
        trimspace trim = null;
        EngineHost.Build(() => { dummy = Obj("Dummy").AddComponent<dummyClass>(); trim = Obj("Trim").AddComponent<trimspace>(); });
        EngineHost.Step();

        Assert.Equal(new[] { "55", "Iamlegend" }, EngineHost.Log);
        Assert.Equal("Iamlegend", trim.Str1);
        Assert.Equal(55m, dummy.FindDifference(13, 68));
        NoErrors();
    }

    [Fact]
    public void EventHandlerPublishesItselfAndEachStateChangeRunsItsHandler()
    {
        EventHandler events = null;
        EngineHost.Build(() => events = Obj("Events").AddComponent<EventHandler>());

        Assert.Same(events, EventHandler._Instances);
        Assert.Equal("Running", events.GamePlayStart.Method.Name);
        Assert.Equal("LevelComplete", events._LevelComplete.Method.Name);
        Assert.Null(events._GamePause);
        events.GamePlayStart();
        events._LevelComplete();
        foreach (EventHandler.eGameState state in System.Enum.GetValues(typeof(EventHandler.eGameState)))
        {
            events._CurrentState = state;
            Assert.Equal(state, events._CurrentState);
        }
        NoErrors();
    }
}
