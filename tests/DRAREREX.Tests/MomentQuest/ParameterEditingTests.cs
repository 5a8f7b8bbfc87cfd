/*
 * Tests PropertyChanged on parameter setters: one notification per real change, named after the
 * member. It also checks how EventFilterParameter keeps or drops filter bits, and that
 * PolygonParameter.Vertices copies new content into the list it already holds. record subscribes a
 * list that fills as notifications arrive.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DRAREREX.BusinessLayer.Contracts;
using DRAREREX.Framework.Utility;
using DRAREREX.System.MomentQuest.Model.Criterion.Parameters;
using Xunit;

namespace DRAREREX.Tests.MomentQuest
{
    public class ParameterEditingTests
    {
        private static List<string> record(INotifyPropertyChanged parameter)
        {
            var names = new List<string>();
            parameter.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            return names;
        }

        [Fact]
        public void SettingAValue_RaisesPropertyChangedOnce_WithTheMembersName()
        {
            var comment = new CommentParameter();
            var gender = new GenderParameter();
            var line = new LineParameter();
            var size = new MinObjectSizeParameter();
            var objectType = new ObjectTypeParameter();
            var enterOrExit = new EnterOrExitParameter();
            var names = new List<string>();
            foreach (var parameter in new INotifyPropertyChanged[] { comment, gender, line, size, objectType, enterOrExit })
            {
                parameter.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            }

            // Each repeated equal assignment adds no name, so the expected list has one entry per
            // property. IsEnter and IsExit are toggled from whatever they start as, so each is
            // sure to change.
            comment.Comment = "seen at the gate";
            comment.Comment = "seen at the gate";
            comment.Enabled = true;
            comment.Enabled = true;
            gender.IsFemale = true;
            line.FirstPoint = new PointF(0.5f, 0.5f);
            line.FirstPoint = new PointF(0.5f, 0.5f);
            size.Rectangle = new RectangleF(0.4f, 0.4f, 0.2f, 0.2f);
            objectType.ObjectType = (ObjectType)1;
            enterOrExit.IsEnter = !enterOrExit.IsEnter;
            enterOrExit.IsExit = !enterOrExit.IsExit;

            Assert.Equal(new[] { "Comment", "Enabled", "IsFemale", "FirstPoint", "Rectangle", "ObjectType", "IsEnter", "IsExit" }, names);
        }

        [Fact]
        public void EventType_KeepsTheInitiatorBits_AndSetInitiatorRaisesOneEvent()
        {
            var filter = new EventFilterParameter();
            var names = record(filter);

            // Setting EventType to 0 leaves Filter equal to Initiators, so the initiator bits are
            // kept.
            filter.EventType = 0;
            Assert.Equal(EventFilter.Initiators, filter.Filter);
            Assert.Equal(EventFilter.Initiators, filter.Initiator);

            filter.SetInitiator(EventFilter.InitiatedBySensor | EventFilter.StartRecord, "door sensor");
            // Only the initiator part of the argument is kept: StartRecord is dropped from Filter.
            Assert.Equal(EventFilter.InitiatedBySensor, filter.Filter);
            Assert.Equal("door sensor", filter.InitiatorName);

            filter.SetInitiator(EventFilter.InitiatedBySensor, "door sensor");
            // The three calls raise just "Filter" and then "SetInitiator", which is reported under
            // the method's name.
            Assert.Equal(new[] { "Filter", "SetInitiator" }, names);
        }

        [Fact]
        public void Vertices_EditThePolygonsListInPlace()
        {
            var polygon = new PolygonParameter();
            // The cast relies on Vertices exposing the parameter's own List<PointF>.
            var held = (List<PointF>)polygon.Vertices;
            var names = record(polygon);

            polygon.Vertices = new[] { new PointF(0, 0), new PointF(1, 0), new PointF(1, 1) };
            polygon.Vertices = new List<PointF> { new PointF(0, 0), new PointF(1, 0), new PointF(1, 1) };

            // Both assignments copied into the held list instead of replacing it. The second one
            // had equal content and raised no second notification.
            Assert.Same(held, polygon.Vertices);
            Assert.Equal(3, held.Count);
            Assert.Equal(new[] { "Vertices" }, names);

            // Skip is a lazy query over the held list itself, and the result (1,0),(1,1) shows the
            // setter reads the source fully before overwriting the list.
            polygon.Vertices = polygon.Vertices.Skip(1);
            Assert.Equal(new[] { new PointF(1, 0), new PointF(1, 1) }, held);
        }
    }
}
