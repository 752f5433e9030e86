/*
 * Checks that setting IsSelected on an integration segment view model writes through to the
 * segment and sends the segment's DimentionCode as the IntegrationSegmentSelectionChanged message
 * to a listener registered on the Mediator.
 */
using System.Collections.Generic;
using Dalrilia.Model;
using Dalrilia.ViewModel;
using MediatorLib;
using Xunit;

namespace Dalrilia.ViewModel.Tests
{
    /// <summary>View models talk through the one Mediator that every view model shares.</summary>
    public class MediatorMessageTests
    {
        private sealed class SegmentListener
        {
            public readonly List<string> Codes = new List<string>();

            /// <summary>
            /// The message name and the string parameter type must match what the view model sends,
            /// or this sink is not called.
            /// </summary>
            [MediatorMessageSink("IntegrationSegmentSelectionChanged", ParameterType = typeof(string))]
            public void SegmentSelectionChanged(string code)
            {
                Codes.Add(code);
            }
        }

        [Fact]
        public void SelectingASegment_WritesTheModelAndTellsTheRegisteredViewModels()
        {
            IntegrationSegment segment = new IntegrationSegment { DimentionCode = "DEPT" };
            IntegrationSegmentViewModel viewModel = new IntegrationSegmentViewModel(segment);
            SegmentListener listener = new SegmentListener();
            // The listener is registered through another view model's Mediator, so its receiving
            // the code shows that the Mediator is shared between instances.
            new IntegrationSegmentViewModel(new IntegrationSegment()).Mediator.Register(listener);

            viewModel.IsSelected = true;

            Assert.True(segment.IsSelected);
            Assert.Equal(new[] { "DEPT" }, listener.Codes);
        }
    }
}
