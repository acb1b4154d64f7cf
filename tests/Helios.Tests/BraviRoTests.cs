/*
 * Tests two BraviRo services on two small models. Person and Club are joined many-to-many through
 * Ref, so a change to one side's collection shows up on the other. The validation test swaps the
 * static ModelValidator.ValidationProvider for one that rejects every property. It checks that the
 * model's IsValid and its IDataErrorInfo indexer report that provider's verdict, and it puts the
 * previous provider back afterwards.
 */
using System;
using System.Linq;
using BraviRo;
using BraviRo.Validation;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// Each constructor calls Ref on its own collection with the opposite collection's selector and
    /// itself as owner, and the test below relies on both sides doing so.
    /// </summary>
    public class Person : ModelBase
    {
        public Person()
        {
            Clubs = new ObservableCollectionEx<Club>();
            Clubs.Ref(c => c.Members, this);
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            // Changing is raised before the field is written and Changed after it, so listeners
            // see the old value and then the new one.
            set { RaisePropertyChanging(() => Name); _Name = value; RaisePropertyChanged(() => Name); }
        }

        public ObservableCollectionEx<Club> Clubs { get; set; }
    }

    public class Club : ModelBase
    {
        public Club()
        {
            Members = new ObservableCollectionEx<Person>();
            Members.Ref(p => p.Clubs, this);
        }

        public string Title { get; set; }
        public ObservableCollectionEx<Person> Members { get; set; }
    }

    public class BraviRoTests
    {
        [Fact]
        public void Ref_keeps_both_sides_of_a_many_to_many_in_step()
        {
            var ann = new Person();
            var chess = new Club();

            // Adding from the Person side puts ann into chess.Members, removing from the Club side
            // takes chess out of ann.Clubs, and Clear on one side empties the other as well.
            ann.Clubs.Add(chess);
            Assert.Contains(ann, chess.Members);

            chess.Members.Remove(ann);
            Assert.Empty(ann.Clubs);

            chess.Members.Add(ann);
            chess.Members.Clear();
            Assert.Empty(ann.Clubs);
        }

        /// <summary>
        /// Rejects whatever it is asked about, with one result keyed by the property name; IsValid
        /// asks only about "Name".
        /// </summary>
        class RejectingService : IValidationService
        {
            public bool IsPropertyValid(object model, string propName, ValidationResultArgs args)
            {
                args.Results = new[] { new ValidationResult { Key = propName, Message = "bad " + propName } };
                return false;
            }

            public bool IsValid(object model, ValidationResultArgs args)
            {
                return IsPropertyValid(model, "Name", args);
            }
        }

        [Fact]
        public void Model_validation_hands_on_the_provider_results()
        {
            var previous = ModelValidator.ValidationProvider;
            ModelValidator.ValidationProvider = new RejectingService();
            try
            {
                var ann = new Person();
                Assert.False(ann.IsValid());
                // The indexer gives the message with a line break appended, as the assertion
                // shows: "bad Name" plus Environment.NewLine.
                Assert.Equal("bad Name" + Environment.NewLine, ((System.ComponentModel.IDataErrorInfo)ann)["Name"]);
            }
            finally
            {
                // Runs in finally so a failed assertion cannot leave the rejecting provider in the
                // static for later tests.
                ModelValidator.ValidationProvider = previous;
            }
        }
    }
}
