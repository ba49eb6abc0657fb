/*
 * Presents a pointer to a native flat tree node as an IFlatTreeNode; the constructor only stores
 * the pointer.
 */
using System.Runtime.CompilerServices;
using LandXmlLib.Models;
using LandXmlLib.Util;

namespace LandXmlLib.ModelWrapper;

public class CFlatTreeNode : IFlatTreeNode
{
    unsafe public CFlatTreeNode(INativeFlatTreeNode* pNode)
    {
        this.m_pNode = pNode;
    }

    private unsafe INativeFlatTreeNode* m_pNode;
}
