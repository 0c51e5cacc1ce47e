using System.Reflection;
using EPiServer.Cms.AddOns.Blocks;
using EPiServer.Cms.AddOns.Blocks.Descriptors;
using EPiServer.Core;
using EPiServer.Shell;
using EPiServer.Shell.ObjectEditing;
using EPiServer.Shell.ObjectEditing.EditorDescriptors;
using Xunit;

public class EditorTests
{
    [Fact]
    public void GoalEditorPicksPagesOnlyAndNotOwnerContent()
    {
        var registration = typeof(GoalEditorDescriptor).GetCustomAttribute<EditorDescriptorRegistrationAttribute>();
        Assert.Equal((typeof(PageReference), "GoalEditor"), (registration.TargetType, registration.UIHint));
        var metadata = new ExtendedMetadata();
        new GoalEditorDescriptor().ModifyMetadata(metadata, []);
        Assert.Equal([typeof(PageData)], (IEnumerable<Type>)metadata.EditorConfiguration["allowedTypes"]);
        Assert.False((bool)metadata.EditorConfiguration["canSelectOwnerContent"]);
    }

    [Fact]
    public void PreviewImageIsTheIconUnderTheClientResourceLocation()
    {
        Assert.Equal(Paths.ToClientResource(typeof(ModuleImageUrlAttribute),
                "ClientResources/epi-cms-addons-blocks/themes/sleek/images/self-optimizing-block.png"),
            new ModuleImageUrlAttribute().Path);
    }
}
