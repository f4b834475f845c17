/*
 * Checks that CenterOnChildren, with no scene loaded, moves a parent to the mean of its children's
 * world positions while the children keep theirs.
 */
using UnityEngine;
using Xunit;

public class ExtensionsTests
{
    [Fact]
    public void CenterOnChildrenMovesTheParentToTheChildrensMeanAndLeavesThemInPlace()
    {
        Transform parent = new GameObject("parent").transform;
        Transform a = new GameObject("a").transform, b = new GameObject("b").transform;
        a.position = new Vector3(2, 0, 4);
        b.position = new Vector3(4, 2, 0);
        a.parent = parent;
        b.parent = parent;

        parent.CenterOnChildren();

        // The mean of (2, 0, 4) and (4, 2, 0) is (3, 1, 2).
        Assert.Equal("(3, 1, 2)", parent.position.ToString());
        Assert.Equal("(2, 0, 4)", a.position.ToString());
        Assert.Equal("(4, 2, 0)", b.position.ToString());
        Assert.Equal(2, parent.childCount);
    }
}
