/*
 * Root of the phonebook tree; it holds the group nodes in a collection created by the constructor.
 */
using BraviRo;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;
using System.Linq.Expressions;

namespace HeliosLibrary.Phonebook.Models
{
	public class PhonebookModel : ModelBase
	{
		public PhonebookModel()
		{
			Childs = new ObservableCollectionEx<PhonebookGroupModel>();
		}

        public ObservableCollectionEx<PhonebookGroupModel> Childs { get; set; }

	}
}
