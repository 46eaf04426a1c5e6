/*
 * These tests exercise HanoiStack, a stack of disk GameObjects placed on a tower's container.
 * MakeStack resets the scene and builds TowerB/Disks at tower height 1 with a B-type ZoneCollider.
 * MakeDisk builds a disk carrying its index, a ZoneCollider and a renderer 0.5 units high. The
 * tests check the placement heights, the refusal of larger disks, the type checks, the saved stack
 * string and deferred destruction on clear.
 */
using UnityEngine;
using Xunit;

public class TowerTests
{
    private readonly Material material = new Material();

    private static GameObject MakeDisk(int index)
    {
        GameObject disk = new GameObject("Disk" + index);
        disk.AddComponent<Disk>().Index = index;
        disk.AddComponent<ZoneCollider>();
        // The 0.5 bound height sets the vertical step between stacked disks.
        disk.AddComponent<MeshRenderer>().bounds = new Bounds { size = new Vector3(2, 0.5f, 2) };
        return disk;
    }

    private static HanoiStack MakeStack()
    {
        Stage.Fresh();
        GameObject collect = Host.Make("TowerB/Disks");
        collect.transform.parent.position = new Vector3(2, 1, 0);
        collect.AddComponent<ZoneCollider>().type = HanoiType.B;
        return new HanoiStack(collect, HanoiType.B, "StackB");
    }

    [Fact]
    public void PushStacksSmallerDisksAndPopRaisesTheTop()
    {
        HanoiStack stack = MakeStack();
        GameObject big = MakeDisk(3), small = MakeDisk(1);
        Assert.True(stack.HanoiPush(big, material));
        Assert.True(stack.HanoiPush(small, material));
        // The bottom disk sits at the tower's height of 1, and the next one at 1 + 0.5 = 1.5.
        Assert.Equal(new[] { 1f, 1.5f }, new[] { big.transform.position.y, small.transform.position.y });
        Assert.Equal(HanoiType.B, small.GetComponent<ZoneCollider>().type);
        Assert.Same(stack, small.GetComponent<Disk>().CurrentStack);
        Assert.Same(small, stack.HanoiPeek());
        Assert.Same(small, stack.HanoiPop());
        // Pop lifts the removed disk to 1.7, compared to three decimals.
        Assert.Equal(1.7f, small.transform.position.y, 3);
        Assert.Same(big, stack.HanoiPop());
        // On an empty stack, both Pop and Peek give null.
        Assert.Null(stack.HanoiPop());
        Assert.Null(stack.HanoiPeek());
    }

    [Fact]
    public void PushRefusesALargerDiskAndItsTestOnlyFormChangesNothing()
    {
        HanoiStack stack = MakeStack();
        GameObject middle = MakeDisk(2), small = MakeDisk(1), big = MakeDisk(3);
        // With the third argument false, the push only tests the move: it returns true, the stack
        // stays empty and the disk is not parented.
        Assert.True(stack.HanoiPush(small, material, false));
        Assert.Empty(stack);
        Assert.Null(small.transform.parent);
        stack.HanoiPush(middle, material);
        // Index 3 may not go on index 2, and this holds in both forms.
        Assert.False(stack.HanoiPush(big, material));
        Assert.False(stack.HanoiPush(big, material, false));
        Assert.True(stack.HanoiPush(small, material, false));
        Assert.Single(stack);
    }

    [Fact]
    public void TypeChecksCompareContainerAndDisk()
    {
        HanoiStack stack = MakeStack();
        GameObject disk = MakeDisk(1);
        // A new disk's collider and disk types differ from B until they are set.
        Assert.False(stack.SameColliderHanoiType(disk));
        Assert.False(stack.SameDiskHanoiType(disk));
        disk.GetComponent<ZoneCollider>().type = HanoiType.B;
        disk.GetComponent<Disk>().Type = HanoiType.B;
        Assert.True(stack.SameColliderHanoiType(disk));
        Assert.True(stack.SameDiskHanoiType(disk));
        Assert.False(stack.SameColliderHanoiType(null));
        Assert.False(stack.SameDiskHanoiType(null));
    }

    [Fact]
    public void StackStringListsTopFirstAndIsSavedPerLevel()
    {
        HanoiStack stack = MakeStack();
        stack.HanoiPush(MakeDisk(3), material);
        stack.HanoiPush(MakeDisk(2), material);
        stack.HanoiPush(MakeDisk(1), material);
        // The string lists the disk indices from the top down.
        Assert.Equal("1,2,3", stack.GetStackString());
        stack.SaveStackData();
        PlayerData.Instance.CurrentLevel = 2;
        // An explicit string is saved as given, under the key made of the level number, an
        // underscore and the type letter.
        stack.SaveStackData("2");
        Assert.Equal("1,2,3", PlayerPrefs.GetString("1_B"));
        Assert.Equal("2", PlayerPrefs.GetString("2_B"));
    }

    [Fact]
    public void ClearDestroysTheDisksAtTheEndOfTheFrame()
    {
        HanoiStack stack = MakeStack();
        GameObject big = MakeDisk(2), small = MakeDisk(1);
        stack.HanoiPush(big, material);
        stack.HanoiPush(small, material);
        stack.HanoiClear();
        // Clear empties the stack at once, but the disks are destroyed only after a frame has
        // passed.
        Assert.Empty(stack);
        Stage.Frames(1);
        Assert.True(big == null && small == null);
        Assert.Equal(0, GameObject.Find("TowerB/Disks").transform.childCount);
    }
}
