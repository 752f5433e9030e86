/*
 * Two abstract bases for model view models. CollectionItemViewModel wraps an entity in an
 * EntityCollection, marks the collection's default item with "*", and passes three custom text
 * fields through to the entity's node. Subclasses turn on a custom field by overriding its
 * HasCustom flag and name. ForecastObjectViewModel wraps a forecast and gets its ForecastViewModel
 * from the factory.
 */
using System;

namespace Dalrilia.ViewModel
{
    public abstract class CollectionItemViewModel<T> : NodeViewModel<T> where T : Model.ForecastEntity
    {
        public abstract Model.EntityCollection<T> Collection { get; }

        /// <summary>
        /// Compares the wrapped entity with the collection's DefaultItem.
        /// </summary>
        public bool IsDefault => ForecastEntity == Collection.DefaultItem;
        public string DefaultFlag => IsDefault ? "*" : String.Empty;



        /// <summary>
        /// These read and write the entity's node directly, with no change notification.
        /// </summary>
        public string Custom1 { get => ForecastEntity.Node.Custom1; set => ForecastEntity.Node.Custom1 = value; }
        public string Custom2 { get => ForecastEntity.Node.Custom2; set => ForecastEntity.Node.Custom2 = value; }
        public string Custom3 { get => ForecastEntity.Node.Custom3; set => ForecastEntity.Node.Custom3 = value; }


        /// <summary>
        /// All three custom fields are off until a subclass overrides these flags.
        /// </summary>
        public virtual bool HasCustom1 => false;
        public virtual bool HasCustom2 => false;
        public virtual bool HasCustom3 => false;

        public virtual string Custom1Name => null;
        public virtual string Custom2Name => null;
        public virtual string Custom3Name => null;

        public CollectionItemViewModel(T forecastEntity) : base(forecastEntity)
        {

        }
    }

    public abstract class ForecastObjectViewModel : ObjectViewModel<Model.Forecast>
    {
        public Model.Forecast Forecast => ModelObject;

        public ForecastViewModel ForecastVM => ViewModelFactory.GetForecastViewModel(Forecast);

        public ForecastObjectViewModel(Model.Forecast forecast) : base(forecast)
        {
        }
    }
}
