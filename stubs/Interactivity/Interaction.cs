// Stand-in for the Blend SDK's System.Windows.Interactivity and Microsoft.Expression.Interactions,
// which NuGet does not serve here: Interaction.Triggers, EventTrigger and CallMethodAction as PDF Splitter's views use them.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using Microsoft.Expression.Interactivity.Core;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactions", "Microsoft.Expression.Interactivity.Core")]

namespace System.Windows.Interactivity
{
    public static class Interaction
    {
        #region Private member variables

        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction));

        #endregion

        #region Public member functions

        public static TriggerCollection GetTriggers(DependencyObject element)
        {
            var triggers = (TriggerCollection) element.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection(element);
                element.SetValue(TriggersProperty, triggers);
            }

            return triggers;
        }

        #endregion
    }

    public class TriggerCollection : FreezableCollection<EventTrigger>
    {
        #region Private member variables

        private readonly DependencyObject associatedObject;

        #endregion

        public TriggerCollection(DependencyObject associatedObject)
        {
            this.associatedObject = associatedObject;
            ((INotifyCollectionChanged) this).CollectionChanged += this.OnCollectionChanged;
        }

        #region Private member functions

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added triggers are attached; a removed trigger stays hooked to the event,
            // whereas Blend's collection detaches removed triggers.
            foreach (EventTrigger trigger in e.NewItems ?? new EventTrigger[0])
            {
                trigger.Attach(this.associatedObject);
            }
        }

        #endregion

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection(this.associatedObject);
        }
    }

    [ContentProperty("Actions")]
    public class EventTrigger : Freezable
    {
        #region Private member variables

        private static readonly DependencyProperty ActionsProperty =
            DependencyProperty.Register("Actions", typeof(FreezableCollection<CallMethodAction>), typeof(EventTrigger));

        #endregion

        public EventTrigger()
        {
            this.SetValue(ActionsProperty, new FreezableCollection<CallMethodAction>());
        }

        #region Public member properties

        /// <summary>
        /// This has no default, and GetEvent throws on a null name, whereas Blend's EventTrigger
        /// uses Loaded when EventName is unset.
        /// </summary>
        public string EventName { get; set; }

        public FreezableCollection<CallMethodAction> Actions
        {
            get { return (FreezableCollection<CallMethodAction>) this.GetValue(ActionsProperty); }
        }

        #endregion

        #region Public member functions

        public void Attach(DependencyObject associatedObject)
        {
            var eventInfo = associatedObject.GetType().GetEvent(this.EventName);
            var handler = typeof(EventTrigger).GetMethod("OnEvent", BindingFlags.Instance | BindingFlags.NonPublic);
            eventInfo.AddEventHandler(associatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        #endregion

        #region Private member functions

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (var action in this.Actions)
            {
                action.Invoke();
            }
        }

        #endregion

        protected override Freezable CreateInstanceCore()
        {
            return new EventTrigger();
        }
    }

}

namespace Microsoft.Expression.Interactivity.Core
{
    public class CallMethodAction : Freezable
    {
        #region Public member properties

        public static readonly DependencyProperty TargetObjectProperty =
            DependencyProperty.Register("TargetObject", typeof(object), typeof(CallMethodAction));

        public object TargetObject
        {
            get { return this.GetValue(TargetObjectProperty); }
            set { this.SetValue(TargetObjectProperty, value); }
        }

        public string MethodName { get; set; }

        #endregion

        #region Public member functions

        public void Invoke()
        {
            var target = this.TargetObject;
            // Only a public parameterless method is found, and an unset TargetObject throws here;
            // Blend's CallMethodAction falls back to the associated object and also accepts
            // methods that take sender and event arguments.
            target.GetType().GetMethod(this.MethodName, Type.EmptyTypes).Invoke(target, null);
        }

        #endregion

        protected override Freezable CreateInstanceCore()
        {
            return new CallMethodAction();
        }
    }
}
