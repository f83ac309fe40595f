/*
 * Holds the settings for a grid volume comparison between two surfaces as plain read/write
 * properties. These are grouped as surface choices, annotation switches, grid placement and
 * bracket display flags. Field initializers first set every annotation and bracket flag to true.
 * The constructor then walks the public properties by reflection and overwrites any property that
 * carries a Description attribute with that text, converted to the property's type. No setter
 * validates input or raises notifications, so callers fill and read the values directly, and rules
 * derived from BusinessRule can read any property by its name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Acme.Civil.CivilIL.BO;
using System.Reflection;

namespace Acme.Civil.CivilIL.BO
{
    public class GridVolSurfDataModel : BusinessObject
    {
        #region Fields

        #region SurfacesTab - Private

        /// <summary>
        /// Starts as null until a caller assigns it, like every string and list field here, since
        /// none has an initializer.
        /// </summary>
        private string surfaceSelected;
        /// <summary>
        /// The property hands out and takes in this same list instance, so adding to the returned
        /// list changes the model without going through the setter.
        /// </summary>
        private List<string> surfaceColl;
        /// <summary>
        /// Base and comparison surfaces are stored independently, and the setters accept any value,
        /// so keeping the two distinct is left to the caller.
        /// </summary>
        private string surfaceBase;
        private string surfaceCompariso;
        private List<string> surfaceStaticsticColl; //Surface statistics - for wizard and Dialog Options
        private string surfaceStaticsticSelected;
        #endregion

        #region AnnotateSection - private

        private string annotationGrid;
        /// <summary>
        /// These four flags start true because initializers run before the constructor body, so a
        /// Description attribute on the matching property would replace the true.
        /// </summary>
        private bool annotationDrawPointsTable = true;    //Draw grid location table
        private bool annotationDrawGridTable = true;      //Draw grid comparison table
        private bool annotationUseTinPref = true;         //Use Tin Pref Settings
        private bool annotationErasePrev = true;          //Erase previous text in volume block

        /// <summary>
        /// The first and second grid points are kept as separate X and Y doubles that start at 0.0,
        /// and nothing here derives the angle or steps from them.
        /// </summary>
        private double gridBasePointX;
        private double gridBasePointY;
        private double gridBaseSecondPointX;
        private double gridBaseSecondPointY;

        /// <summary>
        /// The angle and step sizes are stored exactly as given, so a zero or negative step is
        /// accepted without complaint.
        /// </summary>
        private double gridAngle;
        private double gridStepX;
        private double gridStepY;

        #endregion

        #region BracketsSelection - private

        /// <summary>
        /// The bracket flags default to true the same way the annotation flags do.
        /// </summary>
        private bool bracketsDesign = true;
        private bool bracketsExisting = true;
        private bool bracketsDifference = true;

        #endregion

        #endregion

        #region Properties

        #region SurfaceTab

        /// <summary>
        /// Rules derived from BusinessRule find a property by its exact name through reflection, so
        /// renaming any of these public properties breaks rules built with the old name.
        /// </summary>
        public string SurfaceSelected //The selected surface in the list box for making open / new / delete / etc.
        {
            get
            {
                return surfaceSelected;
            }
            set
            {
                surfaceSelected = value;
            }
        }

        public List<string> SurfaceColl
        {
            get
            {
                return surfaceColl;
            }
            set
            {
                surfaceColl = value;
            }
        }

        public string SurfaceBase  //ComboBox  //Only includes surfaces from the form (Demo, existing design, proposed), cannot be one of the comparison surfaces
        {
            get
            {
                return surfaceBase;
            }
            set
            {
                surfaceBase = value;
            }
        }

        public string SurfaceCompariso  //ComboBox  //Only includes surfaces from the form (Demo, existing design, proposed), cannot be the base surface
        {
            get
            {
                return surfaceCompariso;
            }
            set
            {
                surfaceCompariso = value;
            }
        }

        /// <summary>
        /// This list of statistic choices is not filled in this class and stays null until
        /// assigned.
        /// </summary>
        public List<string> SurfaceStaticsticColl //A collection of possible choices to compare the two surfaces
        {
            get
            {
                return surfaceStaticsticColl;
            }
            set
            {
                surfaceStaticsticColl = value;
            }
        }

        public string SurfaceStaticsticSelected //The selected surface in the combo box - "Min","Max","Avg" or "Std"
        {
            get
            {
                return surfaceStaticsticSelected;
            }
            set
            {
                surfaceStaticsticSelected = value;
            }
        }

        #endregion

        #region AnnotateSection
        public string AnnotationGrid    //Combo box for the grid's name
        {
            get
            {
                return annotationGrid;
            }
            set
            {
                annotationGrid = value;
            }
        }

        public bool AnnotationDrawPointsTable
        {
            get
            {
                return annotationDrawPointsTable;
            }
            set
            {
                annotationDrawPointsTable = value;
            }
        }

        public bool AnnotationDrawGridTable
        {
            get
            {
                return annotationDrawGridTable;
            }
            set
            {
                annotationDrawGridTable = value;
            }
        }

        public bool AnnotationUseTinPref
        {
            get
            {
                return annotationUseTinPref;
            }
            set
            {
                annotationUseTinPref = value;
            }
        }

        public bool AnnotationErasePrev
        {
            get
            {
                return annotationErasePrev;
            }
            set
            {
                annotationErasePrev = value;
            }
        }
        #endregion

        #region Grid location
        public double GridBasePointX
        {
            get
            {
                return gridBasePointX;
            }
            set
            {
                gridBasePointX = value;
            }
        }

        public double GridBasePointY
        {
            get
            {
                return gridBasePointY;
            }
            set
            {
                gridBasePointY = value;
            }
        }

        public double GridBaseSecondPointX
        {
            get
            {
                return gridBaseSecondPointX;
            }
            set
            {
                gridBaseSecondPointX = value;
            }
        }

        public double GridBaseSecondPointY
        {
            get
            {
                return gridBaseSecondPointY;
            }
            set
            {
                gridBaseSecondPointY = value;
            }
        }

        public double GridAngle
        {
            get
            {
                return gridAngle;
            }
            set
            {
                gridAngle = value;
            }
        }

        public double GridStepX
        {
            get
            {
                return gridStepX;
            }
            set
            {
                gridStepX = value;
            }
        }

        public double GridStepY
        {
            get
            {
                return gridStepY;
            }
            set
            {
                gridStepY = value;
            }
        }
        #endregion

        #region Display Brackets

        public bool BracketsDesign
        {
            get
            {
                return bracketsDesign;
            }
            set
            {
                bracketsDesign = value;
            }
        }

        public bool BracketsExisting
        {
            get
            {
                return bracketsExisting;
            }
            set
            {
                bracketsExisting = value;
            }
        }

        public bool BracketsDifference
        {
            get
            {
                return bracketsDifference;
            }
            set
            {
                bracketsDifference = value;
            }
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// The runtime type is reflected, so a subclass's public properties are scanned too and can
        /// receive Description defaults.
        /// </summary>
        public GridVolSurfDataModel()
        {

            // Set value of fields with description attribute  
            try
            {
                PropertyInfo[] properties = this.GetType().GetProperties();

                foreach (PropertyInfo propertyInfo in properties)
                {
                    // Passing false ignores attributes inherited from overridden base properties,
                    // and only the first Description found is applied.
                    object[] descriptionAttr = (propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false));
                    if (descriptionAttr.Length > 0)
                    {
                        DescriptionAttribute description = (DescriptionAttribute)descriptionAttr[0];
                        // Convert.ChangeType parses the text into the property type under the
                        // current culture, for example "True" becomes bool true and "2.5" becomes
                        // double 2.5. Text that cannot convert, a list-typed target or a property
                        // without a setter throws. The empty catch below then ends the whole loop,
                        // so properties later in the order keep their earlier values.
                        propertyInfo.SetValue(this, Convert.ChangeType(description.Description, propertyInfo.PropertyType), null);
                    }
                }
            }
            catch { }
        }

        #endregion

    }
}
