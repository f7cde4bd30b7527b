using UnityEngine;
using Xunit;

// The rules the jobs rest on, each a path no job test takes.
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(RoomState.TeenHoodRoom, RoomState.MarriedRoom, RoomState.BachelorRoom, RoomState.MarriedRoom)]
    [InlineData(RoomState.MarriedRoom, RoomState.TeenHoodRoom, RoomState.MarriedRoom, RoomState.BachelorRoom)]
    [InlineData(RoomState.TeenHoodRoom, RoomState.BachelorRoom, RoomState.BabyRoom, RoomState.BachelorRoom)]
    [InlineData(RoomState.BabyRoom, RoomState.ElderHoodRoom, RoomState.MarriedRoom, RoomState.ElderHoodRoom)]
    [InlineData(RoomState.PostDivorceRoom, RoomState.BabyRoom, RoomState.PostDivorceRoom, RoomState.BabyRoom)]
    public void GetRoomAudio_folds_teen_into_bachelor_and_every_move_to_elder_into_married_to_elder(
        RoomState from, RoomState to, RoomState soundFrom, RoomState soundTo)
    {
        Assert.Equal(new RoomTransition { From = soundFrom, To = soundTo }, RoomManager.Instance.GetRoomAudio(from, to).RoomTransition);
    }

    [Fact]
    public void A_mask_dropped_away_goes_back_and_a_second_mask_on_the_face_sends_the_first_back()
    {
        scene.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.K);
        Vector2 teen = At("TeenHoodRoomMask");
        Drag("TeenHoodRoomMask", new Vector2(-2, 0));
        Near(teen, At("TeenHoodRoomMask"));
        Assert.Equal(RoomState.BabyRoom, Room);

        Drag("TeenHoodRoomMask", At("Face") + new Vector3(1, 0, 0));
        Drag("MarriedRoomMask", At("Face"));
        Assert.Equal(RoomState.MarriedRoom, Room);
        Near(teen, At("TeenHoodRoomMask"));
        Assert.True(Get<BoxCollider2D>("TeenHoodRoomMask").enabled);
        Assert.Contains("BG stopped", Log());
    }
}
