/*
 * Wraps a non-generic Stack of disk GameObjects for one tower, tied to a collector object whose
 * parent holds the tower's pillar. HanoiPush accepts a disk only onto an empty tower or onto a top
 * disk with a larger Index, then reparents it under the collector, stacks it by disk thickness and
 * gives it the tower's collider type and material. The contents can be written to PlayerPrefs as a
 * comma list under the key PlayerData builds from the tower's type.
 */
using UnityEngine;
using System.Collections;

public class HanoiStack : Stack
{
    private GameObject diskCollect;
    private HanoiType stackType;
    private string stackName;
    /// <summary>
    /// Below zero means not yet measured; the first pushed disk's renderer height is reused for
    /// every later disk.
    /// </summary>
    private float diskThickness = -1;

    public HanoiStack(GameObject collect, HanoiType type, string name)
    {
        this.diskCollect = collect;
        this.stackName = name;
        this.stackType = type;
    }


    #region 通用属性
    public HanoiType StackType
    {
        get { return stackType; }
    }

    public string name
    {
        get { return stackName; }
    }
    /// <summary>
    /// 获取塔的容器
    /// </summary>
    public Transform stackZone
    {
        get { return diskCollect.transform.parent; }
    }
    public Transform pillarTop
    {
        get { return diskCollect.transform.parent.Find("Pillar/Head"); }
    }
    #endregion

    #region 塔操作
    /// <summary>
    /// 塔的 出栈
    /// </summary>
    public GameObject HanoiPop()
    {
        GameObject pop = null;
        // An empty tower returns null instead of letting Stack.Pop throw.
        if (Count > 0)
        {
            pop = Pop() as GameObject;
            pop.transform.localPosition = pop.transform.localPosition + Vector3.up * 0.2f;
        }
        return pop;
    }

    /// <summary>
    /// 返回塔顶
    /// </summary>
    public GameObject HanoiPeek()
    {
        GameObject peek = null;
        if (Count > 0)
        {
            peek = Peek() as GameObject;
        }
        return peek;
    }

    /// <summary>
    /// 塔的 入栈
    /// </summary>
    public bool HanoiPush(GameObject disk, Material material, bool processDisk = true)
    {
        GameObject top = null;
        if (Count > 0)
        {
            top = Peek() as GameObject;
        }

        // Example: on a top disk with Index 3, a disk with Index 1 is accepted and one with 5 or 3
        // is refused; with processDisk false a legal move returns true and changes nothing.
        if (Count <= 0 || top.GetComponent<Disk>().Index > disk.GetComponent<Disk>().Index)
        {
            if (processDisk)
            {

                Push(disk);
                disk.transform.parent = diskCollect.transform;
                disk.transform.localPosition = disk.transform.localPosition - Vector3.up * 0.2f;
                disk.transform.localPosition = Vector3.zero;

                //修改出的Mesh的世界位置
                if (diskThickness < 0)
                {
                    diskThickness = disk.GetComponent<MeshRenderer>().bounds.size.y;
                }
                // Count already includes this disk, so the bottom disk stays at the collector's
                // origin and the third is raised by twice the thickness.
                disk.transform.position = disk.transform.position + Vector3.up * diskThickness * (Count - 1);

                // Afterwards SameColliderHanoiType reports true for this disk on this tower.
                disk.GetComponent<ZoneCollider>().type = diskCollect.GetComponent<ZoneCollider>().type;
                disk.GetComponent<MeshRenderer>().material = material;
                disk.GetComponent<Renderer>().material.SetColor("_EmissionColor", PlayerData.Instance.ColorC);
                disk.GetComponent<Disk>().CurrentStack = this;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 容器的HanoiType是否一样
    /// </summary>
    public bool SameColliderHanoiType(GameObject disk)
    {
        if (disk == null) return false;
        return disk.GetComponent<ZoneCollider>().type == diskCollect.GetComponent<ZoneCollider>().type;

    }

    /// <summary>
    /// 容器的HanoiType是否一样
    /// </summary>
    public bool SameDiskHanoiType(GameObject disk)
    {
        if (disk == null) return false;
        return disk.GetComponent<Disk>().Type == diskCollect.GetComponent<ZoneCollider>().type;

    }

    /// <summary>
    /// 清除塔
    /// </summary>
    public void HanoiClear()
    {
        for (int index = 0; index < diskCollect.transform.childCount; index++)
        {
            // Destroy takes effect at the end of the frame, so childCount does not shrink while
            // this loop runs.
            GameObject.Destroy(diskCollect.transform.GetChild(index).gameObject);
        }
        base.Clear();
    }

    public string GetStackString()
    {
        object[] disks = ToArray();
        string output = string.Empty;
        for (int index = 0; index < disks.Length; index++)
        {
            GameObject go = disks[index] as GameObject;
            int value = go.GetComponent<Disk>().Index;
            // ToArray lists items top first, so disks pushed as 3, 2, 1 give "1,2,3"; an empty
            // tower gives an empty string.
            if (index < disks.Length - 1)
            {
                output += value + ",";
            }
            else
            {
                output += value;
            }
        }
        return output;
    }

    public void SaveStackData(string debugStr = "")
    {
        PlayerPrefs.SetString(PlayerData.Instance.GetDataKey(stackType), debugStr == string.Empty ? GetStackString() : debugStr);
    }
    #endregion
}
