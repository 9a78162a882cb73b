using System.Collections.Generic;
using System.IO;
using System.Text;
using msg_class;
using UnityEngine;
using Xunit;

[Collection("Unity")]
public class ManagerTests
{
    [Fact]
    public void IooHandsOutTheManagersCreatedAsGlobalDoes()
    {
        Host.Reset();
        var obj = new GameObject("System Data");
        var role = obj.AddComponent<RoleAtrrMgr>();
        var hero = obj.AddComponent<HeroAttrMgr>();
        var item = obj.AddComponent<ItemManager>();
        Assert.Same(role, ioo.roleAttrManager);
        Assert.Same(hero, ioo.heroAttrManager);
        Assert.Same(item, ioo.itemManager);
    }

    static string Row(int id, int type, int stack)
    {
        var c = new string[40];
        for (int i = 0; i < c.Length; i++) c[i] = "0";
        c[0] = id.ToString(); c[1] = "item" + id; c[2] = type.ToString(); c[9] = stack.ToString();
        return string.Join("\t", c);
    }

    static itemdata Item(long id, int proto) { return new itemdata { itemid = id, protoid = proto, num = 1 }; }

    [Fact]
    public void ItemManagerCountsAndFillsTheBagInitPackageFeeds()
    {
        Host.Reset();
        GlobalAssetBundlePath.resourceLoadPath = Directory.CreateTempSubdirectory().FullName + "/";
        string dir = ResourceManager.path + "/" + AssetType.DataTabel + "/" + AssetExtension.txt + "/";
        Directory.CreateDirectory(dir);
        string table = Row(101, ItemProtoType_Big.Equipment, 1) + "\n" + Row(201, ItemProtoType_Big.Material, 99) + "\n";
        File.WriteAllBytes(dir + "ItemInfo.u3d", EncryptionCode.enCode(Encoding.UTF8.GetBytes(table), 47));

        new GameObject("Message Container").AddComponent<MessageManager>();
        var mgr = new GameObject("Manager Container");
        mgr.AddComponent<ProtoManager>();
        var sys = new GameObject("System Data");
        sys.AddComponent<RoleAtrrMgr>().BagTypeMaxNum = 3;
        sys.AddComponent<ItemManager>();
        sys.AddComponent<MallManager>();
        Host.Frame();   // Start: ItemManager registers its listeners

        IProtocol p;
        MessageManager.instance.GetMsg(init_package_s2c.MSGID, out p);
        var data = new init_package_s2c.Data(new List<itemdata> { Item(1, 101), Item(2, 101), Item(3, 201) });
        p.Process(p.Unmarshal(p.Marshal(data)));   // as SocketBuffer.Dispatch_Msg hands it on

        Assert.Equal(2, ioo.itemManager.GetCount(ItemProtoType_Big.Equipment));
        Assert.Equal(1, ioo.itemManager.GetCount(ItemProtoType_Big.Material));
        Assert.False(ioo.itemManager.IsBagFull(new List<int> { 101 }, new List<int> { 1 }));
        Assert.True(ioo.itemManager.IsBagFull(new List<int> { 101 }, new List<int> { 2 }));
        Assert.False(ioo.itemManager.IsBagFull(new List<int> { 201 }, new List<int> { 50 }));   // stacks on the one held
    }
}
