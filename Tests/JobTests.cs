using System.Linq;
using DefaultNamespace;
using Interection.Interectables;
using Puzzles;
using TMPro;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, each from the pointer through the game's own objects.
public class JobTests : GameTest
{
    [Fact]
    public void J1_Hover_sets_the_cursor_a_press_drags_and_a_draggable_takes_the_click_first()
    {
        Click("Door");
        Vector2 mask = At("TeenHoodRoomMask");
        Log();
        Host.Step(new Vector2(0, -4), false);
        Host.Step(At("Toybox"), false);
        Host.Step(mask, false);
        Host.Step(mask, true);
        Host.Step(new Vector2(0, 0), true);
        Near(new Vector2(0, 0), At("TeenHoodRoomMask"));
        Host.Step(new Vector2(0, 0), false);
        Assert.Equal(new[] { "default", "interactable", "draggable", "dragging", "release" },
            Log().Where(line => line.StartsWith("Cursor: ")).Select(line => line.Substring(8)));

        this["Toybox"].transform.position = mask;
        Click("Toybox");
        Assert.False(this["CloseUp"].activeSelf);
        Assert.Contains("OnDragStart", Log());
    }

    [Fact]
    public void J2_The_first_door_click_plays_the_intro_shows_the_padlocks_and_the_teen_mask()
    {
        Assert.False(this["Padlock0"].activeSelf);
        Click("Door");
        Assert.Single(Log(), "SFX plays intro");
        Assert.All(new[] { "Padlock0", "Padlock1", "Padlock2", "TeenHoodRoomMask" }, name => Assert.True(this[name].activeSelf));
        scene.Wait(1.5f);
        Assert.InRange(Get<SpriteRenderer>("Padlock0Glow").color.a, 0.4f, 0.6f);

        Click("Door");
        Assert.DoesNotContain("SFX plays intro", Log());
        Assert.InRange(Get<SpriteRenderer>("Padlock0Glow").color.a, 0.4f, 0.6f);
    }

    [Fact]
    public void J3_A_mask_on_the_face_sets_the_room_its_sounds_and_the_calendar()
    {
        Click("Door");
        Log();
        Drag("TeenHoodRoomMask", At("Face"));
        Assert.Equal(RoomState.TeenHoodRoom, Room);
        Near(At("Face"), At("TeenHoodRoomMask"));
        foreach (RoomState state in System.Enum.GetValues<RoomState>())
            Assert.Equal(state == RoomState.TeenHoodRoom, RoomManager.Instance.Get(state).Holder.activeSelf);
        string[] log = Log();
        Assert.Single(log, "SFX plays sfx BabyRoom>BachelorRoom");
        Assert.Single(log, "BG plays bg BabyRoom>BachelorRoom");
        Assert.Equal("calendar TeenHoodRoom", Get<SpriteRenderer>("Calendar").sprite.name);
    }

    [Fact]
    public void J4_A_mask_pickup_enables_its_mask_once_and_the_keys_show_every_mask()
    {
        GoTo(RoomState.BachelorRoom);
        Type("SafeKeypad", Scene.SafeCode);
        Click("PuzzlePiece");
        Assert.False(this["PuzzlePiece"].activeSelf);
        Assert.True(this["MarriedRoomMask"].activeSelf);

        Get<MasksManager>("Masks").SetMaskEnabled(RoomState.MarriedRoom, false);
        Get<AddMaskInteractable>("PuzzlePiece").Interact();
        Assert.False(this["MarriedRoomMask"].activeSelf);

        scene.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.K);
        Assert.All(System.Enum.GetValues<RoomState>(), state => Assert.True(this[state + "Mask"].activeSelf));
    }

    [Fact]
    public void J5_A_key_breaks_its_padlock_on_the_shown_door_and_is_destroyed()
    {
        Click("Door");
        scene.Wait(5.1f);
        Vector2 door = At("Door");
        Click("Toybox");
        Click("Key0");
        Assert.True(this["Key0"] == null);
        scene.Wait(1);
        Assert.NotEqual(door, At("Door"));
        scene.Wait(2.1f);
        Near(door, At("Door"));
        Assert.True(this["Padlock0"].activeSelf);
        Assert.Equal(0, Get<SpriteRenderer>("Padlock0").color.a);
        Assert.Equal(1.5f, this["Padlock0"].transform.localScale.x);
    }

    [Fact]
    public void J6_The_safe_keeps_the_last_four_digits_and_opens_on_its_code()
    {
        GoTo(RoomState.BachelorRoom);
        Log();
        Type("SafeKeypad", "1" + Scene.SafeCode);
        Assert.Equal(Scene.SafeCode, Get<TextMeshPro>("SafeKeypad").text);
        Assert.Equal(new[] { "SFX plays not aha", "SFX plays not aha", "SFX plays not aha", "SFX plays not aha", "SFX plays aha" },
            Log().Where(line => line.StartsWith("SFX")));
        Assert.Equal("safe open", Get<SpriteRenderer>("Safe").sprite.name);
        Assert.False(this["SafeKeypadGroup"].activeSelf);
        Assert.True(this["PuzzlePiece"].activeSelf && this["Battery"].activeSelf);
    }

    [Fact]
    public void J7_The_second_safe_code_hides_its_keypad_and_shows_its_contents()
    {
        GoTo(RoomState.MarriedRoom);
        Type("SecondSafeKeypad", Scene.SecondSafeCode);
        Assert.False(this["SecondSafeKeypadGroup"].activeSelf);
        Assert.True(this["TreasureKey"].activeSelf);
        Assert.Equal("second safe open", Get<SpriteRenderer>("SecondSafe").sprite.name);
    }

    [Fact]
    public void J8_A_pickup_goes_to_the_inventory_and_is_used_on_its_spot()
    {
        for (int i = 0; i < 4; i++)
            Get<InventorySpot>("Spot" + i).AssignItem(Get<InventoryItemDraggable>("Marble"));
        TakeBattery();
        Assert.True(this["Battery"].activeSelf);
        for (int i = 0; i < 4; i++)
            Get<InventorySpot>("Spot" + i).Clear();
        Click("Battery");
        Assert.False(this["Battery"].activeSelf);
        Assert.True(this["BatteryItem"].activeSelf);
        Near(At("Spot0"), At("BatteryItem"));
        Assert.False(Get<InventorySpot>("Spot0").IsEmpty());

        GoTo(RoomState.MarriedRoom);
        Drag("BatteryItem", new Vector2(0, 2));
        Near(At("Spot0"), At("BatteryItem"));
        Log();
        Drag("BatteryItem", At("BatterySlot"));
        Assert.Contains("Item spot executed", Log());
        Assert.False(this["BatteryItem"].activeSelf);
        Assert.True(Get<InventorySpot>("Spot0").IsEmpty());
    }

    [Fact]
    public void J9_The_display_case_keypad_works_once_the_battery_is_slotted()
    {
        Click("Door");
        TakeBattery();
        GoTo(RoomState.MarriedRoom);
        Type("CaseKeypad", Scene.CaseCode);
        Assert.Equal("", Get<TextMeshPro>("CaseKeypad").text);
        Assert.Equal(0.2f, Get<SpriteRenderer>("CaseKeypad0").color.a);

        Drag("BatteryItem", At("BatterySlot"));
        Assert.Equal("battery on", Get<SpriteRenderer>("CaseBattery").sprite.name);
        Assert.Equal(1f, Get<SpriteRenderer>("CaseKeypad0").color.a);
        Type("CaseKeypad", Scene.CaseCode);
        Assert.Equal("case open", Get<SpriteRenderer>("DisplayCase").sprite.name);
        Assert.Equal(1f, Get<SpriteRenderer>("Key1").color.a);

        Click("Key1");
        Assert.True(this["Key1"] == null);
        Assert.False(this["Padlock1"].activeSelf);
        Assert.True(this["Padlock0"].activeSelf);
    }

    [Fact]
    public void J10_The_key_item_opens_the_treasure_box()
    {
        GoTo(RoomState.MarriedRoom);
        Type("SecondSafeKeypad", Scene.SecondSafeCode);
        Click("TreasureKey");
        GoTo(RoomState.ElderHoodRoom);
        Assert.False(this["BabyMaskPickup"].activeSelf);
        Drag("TreasureKeyItem", At("TreasureSpot"));
        Assert.Equal("chest open", Get<SpriteRenderer>("TreasureBox").sprite.name);
        Assert.True(this["BabyMaskPickup"].activeSelf && this["Key2"].activeSelf);
    }

    [Fact]
    public void J11_The_gamepad_nudges_and_shows_the_note_while_its_code_is_right()
    {
        GoTo(RoomState.TeenHoodRoom);
        Type("GamepadKeypad", Scene.GamepadCode);
        Assert.True(this["SafeNote"].activeSelf);
        Assert.NotEqual(Quaternion.identity, this["Gamepad"].transform.localRotation);
        scene.Wait(0.4f);
        Assert.Equal(Quaternion.identity, this["Gamepad"].transform.localRotation);
        Type("GamepadKeypad", "0");
        Assert.False(this["SafeNote"].activeSelf);
    }

    [Fact]
    public void J12_The_letters_lock_wraps_opens_the_box_on_its_word_and_then_stays()
    {
        GoTo(RoomState.TeenHoodRoom);
        Log();
        Click("Down0");
        Assert.Equal("z", Get<TextMeshPro>("Letter0").text);
        Assert.Single(Log(), "SFX plays not aha");
        Click("Up0");
        Assert.Equal("a", Get<TextMeshPro>("Letter0").text);

        foreach (var (index, steps) in new[] { (0, 2), (1, -12), (2, 3), (3, 4), (4, -3), (5, 8) })
            for (int i = 0; i < System.Math.Abs(steps); i++)
                Click((steps > 0 ? "Up" : "Down") + index);
        Assert.Contains("SFX plays aha", Log());
        Assert.True(this["Documents"].activeSelf);
        Click("Up0");
        Assert.Equal("c", Get<TextMeshPro>("Letter0").text);
        Assert.DoesNotContain("SFX plays not aha", Log());
    }

    [Fact]
    public void J13_Calendar_papers_tear_off_in_the_post_divorce_room_and_the_last_enables_the_elder_mask()
    {
        Assert.False(this["Papers"].activeSelf);
        GoTo(RoomState.PostDivorceRoom);
        Assert.True(this["Papers"].activeSelf);
        Vector2 calendar = At("Calendar");

        Drag("Paper0", calendar + new Vector3(2, 0, 0));
        Near(calendar, At("Paper0"));
        Assert.Equal(1f, Get<SpriteRenderer>("Paper0").color.a);

        for (int i = 0; i < 3; i++)
        {
            Assert.False(this["ElderHoodRoomMask"].activeSelf);
            Drag("Paper" + i, new Vector2(2, 1.5f));
            Assert.True(this["Paper" + i] == null);
            Assert.NotEqual(Quaternion.identity, this["Calendar"].transform.localRotation);
        }
        Assert.True(this["ElderHoodRoomMask"].activeSelf);

        GoTo(RoomState.ElderHoodRoom);
        Assert.False(this["Papers"].activeSelf);
    }

    [Fact]
    public void J14_An_inventory_item_snaps_to_the_nearest_empty_spot_and_leaves_it_into_the_room()
    {
        GoTo(RoomState.ElderHoodRoom);
        Drag("Marble", At("Spot0"));
        Near(At("Spot0"), At("Marble"));
        Assert.False(Get<InventorySpot>("Spot0").IsEmpty());

        Host.Step(At("AutoMarble"), true);
        Host.Step(At("Spot0") + new Vector3(0.2f, 0.2f, 0), true);
        Near(At("Spot1"), At("AutoMarble"));
        Host.Step(At("Spot0"), false);
        Near(At("Spot1"), At("AutoMarble"));
        Assert.Same(this["Spot1"].transform, this["AutoMarble"].transform.parent);

        Drag("Marble", new Vector2(-8, -2));
        Assert.Same(this["ElderHoodRoomHolder"].transform, this["Marble"].transform.parent);
        Assert.True(Get<InventorySpot>("Spot0").IsEmpty());
    }

    [Fact]
    public void J15_Dropping_a_shared_object_moves_the_rest_of_its_group_there()
    {
        GoTo(RoomState.PostDivorceRoom);
        Drag("Photo", new Vector2(-1, -3));
        Near(new Vector2(-1, -3), At("PhotoCopy"));
    }

    [Fact]
    public void J16_The_constrained_object_slides_only_along_its_segment()
    {
        GoTo(RoomState.PostDivorceRoom);
        Drag("Slider", new Vector2(-3, 3));
        Near(new Vector2(-3, 0), At("Slider"));
        Drag("Slider", new Vector2(5, 1));
        Near(At("SliderEnd"), At("Slider"));
    }

    [Fact]
    public void J17_A_close_up_opens_closes_on_its_own_click_and_keeps_its_hidden_child_hidden()
    {
        Click("Toybox");
        Assert.True(this["CloseUp"].activeSelf && this["Scribble"].activeInHierarchy);
        Click("Blanket");
        Assert.True(this["CloseUp"].activeSelf);
        scene.Click(new Vector2(5.5f, -1));
        Assert.False(this["CloseUp"].activeSelf);
        Click("Toybox");
        Assert.True(this["CloseUp"].activeSelf);
        Assert.False(this["Scribble"].activeSelf);
    }

    [Fact]
    public void J18_The_flower_gets_its_own_speed_and_scale()
    {
        float speed = Get<Animator>("Flower").speed;
        Vector3 scale = this["Flower"].transform.localScale;
        Assert.InRange(speed, 0.8f, 1.2f);
        Assert.NotEqual(1f, speed);
        Assert.InRange(scale.x, 0.9f, 1.1f);
        Assert.Equal(scale.x, scale.y);
    }

    void TakeBattery()
    {
        GoTo(RoomState.BachelorRoom);
        Type("SafeKeypad", Scene.SafeCode);
        Click("Battery");
    }
}
