/*
 * Pairs a native topology_tree pointer with a list of string filters; the constructor stores both
 * references exactly as passed, without copying the list.
 */
using System.Collections;
using System.Collections.Generic;
using LandXmlLib;
using LandXmlLib.Util;
using LandXmlLib.Models;

namespace LandXmlLib.ModelWrapper;

public class CFlatTreeNodeFactory : IFlatTree
{
    unsafe public CFlatTreeNodeFactory(topology_tree* pTree, IList<string> filter)
    {
        this.m_filter = filter;
        this.m_pTree = pTree;
    }
    public IList<string> m_filter;
    unsafe public topology_tree* m_pTree;
}
