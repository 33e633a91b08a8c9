/*
 * Keeps one shared AnalyseModule that collects the views handed to it. Once it holds both an
 * IObsaRa and an IObberaPageImport, it builds a PresenterAnalyse from them and the analysis view's
 * Model. ImportParams only bundles a file name, two models and an ID.
 */
using System;
using Obbera.Model;
using System.Windows;
using SydaTia;

namespace Obbera.Page
{
	public class AnalyseModule
		{
			private static AnalyseModule _instance;
			private IObsaRa _IObsaRa;
            private IObberaPageImport _IObberaPageImport;

			private AnalyseModule()
			{
			}

			public static AnalyseModule GetInstance()
			{
				// The instance is created on the first call without any locking, and every later
				// call returns that same object.
				if (_instance != null) return _instance;


				_instance = new AnalyseModule();
				return _instance;
			}

			/// <summary>
			/// A view that implements both interfaces fills both references in one call.
			/// </summary>
			public void SetView(IView view)
			{
                if(view is IObsaRa)
                {
                    this._IObsaRa = view as IObsaRa;
                }

                if(view is IObberaPageImport) 
                {
                    this._IObberaPageImport = view as IObberaPageImport;
                }

                // Once both references are set, each later call builds another presenter, even
                // when the view passed in matches neither interface.
                if (_IObsaRa != null && _IObberaPageImport != null)
                {
                    // The analysis view must derive from WeltaVia, because its Model is
                    // handed to the presenter. The presenter is not kept here.
                    new PresenterAnalyse(_IObsaRa, _IObberaPageImport, ((WeltaVia)_IObsaRa).Model);
                }

			}
		}

    public class ImportParams
    {
        public string FileName { get; set; }
        public ModelLogger Model { get; set; }
        public ModelIEBase ImportModel { get; set; }
        public Guid ID { get; set; }
    }
}
