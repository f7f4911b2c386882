/*
 * Checks the minimap pieces of an open level: map radius, the arrow's rotation, and the rect the
 * marker group gives.
 */
using UnityEngine;
using Xunit;

public class MiniMapTests : GameTest
{
    [Fact]
    public void N1_MapRadiusIsHalfTheSmallerSide()
    {
        OpenLevel(1);
        Assert.Equal(50, game.Map.getMapRadius());
    }

    [Fact]
    public void N2_ArrowSetsItsWorldRotationOrLogsWithoutARectTransform()
    {
        OpenLevel(1);
        game.Arrow.rotate(Quaternion.Euler(0, 0, 30));
        Assert.Equal(Quaternion.Euler(0, 0, 30), game.Arrow.transform.rotation);
        MapArrow bare = new GameObject("bare arrow").AddComponent<MapArrow>();
        // Without a RectTransform the arrow logs an error and then throws.
        Assert.Throws<System.NullReferenceException>(() => bare.rotate(Quaternion.identity));
        Assert.Contains("[error] RectTransform not found", Printed());
    }

    [Fact]
    public void N3_MarkerGroupGivesItsOwnRect()
    {
        OpenLevel(1);
        Assert.Same(game.Markers.transform, game.Markers.MarkerGroupRect);
    }
}
