/*
 * Registers an editor for PageReference properties hinted "GoalEditor": it reuses the
 * page-reference editor, only lets PageData be picked, and turns off selecting the owner content.
 */
using System.Collections.Generic;
using EPiServer.Cms.Shell.UI.ObjectEditing.EditorDescriptors;
using EPiServer.Core;
using EPiServer.Shell.ObjectEditing;
using EPiServer.Shell.ObjectEditing.EditorDescriptors;

namespace EPiServer.Cms.AddOns.Blocks.Descriptors
{
    [EditorDescriptorRegistration(TargetType = typeof(PageReference), UIHint = "GoalEditor")]
    public class GoalEditorDescriptor : PageReferenceEditorDescriptor
    {
        public GoalEditorDescriptor()
        {
            AllowedTypes = new[] { typeof(PageData) };
        }

        public override void ModifyMetadata(ExtendedMetadata metadata, IEnumerable<System.Attribute> attributes)
        {
            base.ModifyMetadata(metadata, attributes);
            // Set after the base call, so this value replaces any value the base wrote under the
            // same key.
            metadata.EditorConfiguration["canSelectOwnerContent"] = false;
        }
    }
}
