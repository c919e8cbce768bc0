/*
 * Keeps one shared list of BannerBase objects made from resource names, each given its list
 * position on creation; Get returns null at or past Count.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 배너 관리 클래스.
/// </summary>
public class BannerManager : Singleton<BannerManager>
{
    List<BannerBase> banners = new List<BannerBase>();

    public int Count
    {
        get
        {
            return banners.Count;
        }
    }

    public void Add(string rescName)
    {
        banners.Add(new BannerBase(banners.Count, rescName));
    }

    public BannerBase Get(int index)
    {
        return index >= Count ? null : banners[index];
    }
}
