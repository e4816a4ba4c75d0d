// Host content of the device box item in level play: the box a downed enemy may drop, the box
// that flies from it to the top panel, and the panel's box icon, as the prefabs would hold them.
using UnityEngine;

namespace Play
{
    public static class BoxDevicePlay
    {
        public static void Join(ItemController items, TopUIPanel top)
        {
            items.listItemPrefab.Add(EngineHost.Asset(() =>
            {
                var item = Build.Add<BoxDeviceItem>("BoxDeviceItem");
                item.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
                return item;
            }));
            items.listBoxDevicePrefab.Add(EngineHost.Asset(() => Build.Add<DestroyTextItem>("BoxDevice")));
            top.objBoxDevice = Build.Object("ObjBoxDevice", top.transform, false);
            top.objBoxDevice.transform.position = new Vector3(2f, 4.5f, 0f);
        }
    }
}
