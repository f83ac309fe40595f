/*
 * Declares a civil-drawing service that reads corridors, sub-assemblies, alignments and junctions
 * as model lists and writes edited models back; grid picks return values through out parameters.
 */
using IntelliLock.Licensing;
using Acme.Civil.CivilIL.BO;
using System.Collections.Generic;

namespace PRIRONOR.Civil.CivilIL.Service
{
	public interface ICivilDbService
	{
		void SendMessage(string msg);
		List<C3DCorridorModel> GetAllDrawingCorridors();
		/// <summary>
		/// Sub-assemblies are looked up by corridor name.
		/// </summary>
		List<C3DSubAssemblyModel> GetSubAssemblies(List<string> corridorsName);
		List<C3DAssemblyPointsModel> GetSubAssemblyPoints(List<string> corridorsName);
		void UpdateCorridorsElevation(List<C3DCorridorModel> list, double textHeight);
		List<C3DTreeViewEntity> GetJunctionsData();
		void SetJunctionsData(List<C3DTreeViewEntity> data);
		void MTPipesIElevation();
		List<C3DAlingmentModel> GetAllDrawingAlingments();
		void SetSlopeToSelectedAlingments(List<C3DAlingmentModel> alingments);
		void CalculateGridVolSurf(GridVolSurfDataModel data);
		void GridVolSurfPreDefine(GridVolSurfDataModel data);
		void UpdateBySurfaceSelection(GridVolSurfDataModel data);
		void SelectGridBasePoint(out double x, out double y);
		/// <summary>
		/// Takes a point's coordinates and returns the picked angle.
		/// </summary>
		void SelectGridBaseAngle(double x, double y, out double angle);
		void SelectGridStep(out double x, out double y);
		/// <summary>
		/// Pairs with GetPredefineStationCtrlData, which returns the same model type.
		/// </summary>
		void SetStationCtrlData(C3DStationCtrlModel c3DStationCtrlModel);
		C3DStationCtrlModel GetPredefineStationCtrlData();
	}
}
