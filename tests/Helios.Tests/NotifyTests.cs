/*
 * Checks that woven notifications on the models raise PropertyChanging before PropertyChanged,
 * store the value before handlers run, and work with change tracking's undo. Record subscribes one
 * event list before each assignment.
 */
using System.Collections.Generic;
using BraviRo.Transactions;
using HeliosLibrary.Models;
using HeliosLibrary.Models.TerminalSettings;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// The woven [Notify] aspects on the models.
    /// </summary>
    public class NotifyTests
    {
        /// <summary>
        /// Both handlers append to the same list in the order the events fire, so a test can
        /// compare the exact sequence. It must be called before the property is set.
        /// </summary>
        static List<string> Record(BraviRo.ModelBase model)
        {
            var events = new List<string>();
            model.PropertyChanging += (s, e) => events.Add("changing " + e.PropertyName);
            model.PropertyChanged += (s, e) => events.Add("changed " + e.PropertyName);
            return events;
        }

        [Fact]
        public void Notify_property_raises_changing_then_changed_and_stores_the_value()
        {
            var slot = new WrapperPhoneBookModel();
            var events = Record(slot);
            bool seenInHandler = false;
            // This handler is added after Record's, so it runs once the value is stored. It reads
            // true only if the setter assigns before raising PropertyChanged.
            slot.PropertyChanged += (s, e) => seenInHandler = slot.IsUsedOnDevice;

            slot.IsUsedOnDevice = true;

            Assert.Equal(new[] { "changing IsUsedOnDevice", "changed IsUsedOnDevice" }, events);
            Assert.True(slot.IsUsedOnDevice);
            Assert.True(seenInHandler);
        }

        [Fact]
        public void Force_resolve_property_raises_the_second_name()
        {
            var switchModel = new BulkSwitchesSwitchModel();
            var events = Record(switchModel);

            switchModel.SwitchID = 3;

            Assert.Contains("changed SwitchID", events);
            // Besides its own name, setting SwitchID also raises a change named sync_switch_id.
            Assert.Contains("changed sync_switch_id", events);
            Assert.Equal(3, switchModel.SwitchID);
        }

        [Fact]
        public void Class_level_notify_property_changed_raises_for_its_properties()
        {
            var network = new NetworkModel();
            var events = Record(network);

            network.IpAddress = "10.0.0.7";

            Assert.Contains("changed IpAddress", events);
            Assert.Equal("10.0.0.7", network.IpAddress);
        }

        [Fact]
        public void Undo_restores_a_notify_property()
        {
            var slot = new WrapperPhoneBookModel { IsUsedOnDevice = true };
            // Tracking starts after the initializer has run, so true is the baseline that
            // UndoChanges goes back to.
            slot.StartTraceChanges();
            slot.IsUsedOnDevice = false;
            slot.UndoChanges();
            slot.StopTraceChanges();

            Assert.True(slot.IsUsedOnDevice);
        }
    }
}
