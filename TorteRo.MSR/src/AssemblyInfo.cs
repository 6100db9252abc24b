using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// 어셈블리의 일반 정보는 다음 특성 세트를 통해 제어됩니다.
[assembly: AssemblyTitle("POS for .NET - WS-POS MSR Service Provider")]
[assembly: AssemblyDescription("Windows Communication Foundation-based service for WS-POS 1.4 MSR")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Vendor")]
[assembly: AssemblyProduct("POS for .NET - WS-POS MSR Service Provider")]
[assembly: AssemblyCopyright("Copyright © 2016-2019 Example Vendor")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible을 false로 설정하면 이 어셈블리의 형식이 COM 구성 요소에 표시되지 않습니다.
// COM에서 이 어셈블리의 형식에 액세스하려면 해당 형식에 대해 ComVisible 특성을 true로 설정하십시오.
[assembly: ComVisible(false)]

// 다음 GUID는 이 프로젝트가 COM에 노출되는 경우 typelib ID를 나타냅니다.
[assembly: Guid("8c43c6c4-7310-4c4a-a167-32e8273b8daa")]

// 어셈블리의 버전 정보는 다음 네 가지 값으로 구성됩니다.
//
//      주 버전
//      부 버전 
//      빌드 번호
//      수정 버전
//
[assembly: AssemblyVersion("1.4.0.0")]
[assembly: AssemblyFileVersion("1.4.0.0")]
