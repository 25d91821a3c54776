declare @Klient int
declare @DataOd date
declare @Miasto nvarchar(100)
declare @KwotaMin decimal(12, 2)
declare @TylkoZaplacone bit
/*===KONFIGURACJA SKRYPTU===
<KonfiguracjaSkryptu>
  <NazwaAnalizy>Zamówienia klientów</NazwaAnalizy>
  <Parametry>
    <Parametr>
      <Parametr_LISTA_ROZWIJANA>
        <NazwaWyswietlana>Klient</NazwaWyswietlana>
        <NazwaParametruSQL>@Klient</NazwaParametruSQL>
        <Opis>Klient, którego zamówienia pokazaæ; wy³¹czony oznacza wszystkich</Opis>
        <CzyWymagany>false</CzyWymagany>
        <SzerokoscKontrolki>300</SzerokoscKontrolki>
        <Zapytanie>
          <SQL>select Id, Nazwa, Miasto from Klienci order by Nazwa</SQL>
          <PolaWyswietlane>Nazwa, Miasto</PolaWyswietlane>
          <PoleZwracane>Id</PoleZwracane>
        </Zapytanie>
        <WartoscDomyslna>2</WartoscDomyslna>
      </Parametr_LISTA_ROZWIJANA>
    </Parametr>
    <Parametr>
      <Parametr_DATA>
        <NazwaWyswietlana>Zamówienia od dnia</NazwaWyswietlana>
        <NazwaParametruSQL>@DataOd</NazwaParametruSQL>
        <CzyWymagany>true</CzyWymagany>
        <WartoscDomyslna>2026-01-01</WartoscDomyslna>
      </Parametr_DATA>
    </Parametr>
    <Parametr>
      <Parametr_TEKST>
        <NazwaWyswietlana>Miasto</NazwaWyswietlana>
        <NazwaParametruSQL>@Miasto</NazwaParametruSQL>
        <CzyWymagany>false</CzyWymagany>
        <MaksDlugosc>100</MaksDlugosc>
        <WartoscDomyslna>Kraków</WartoscDomyslna>
      </Parametr_TEKST>
    </Parametr>
    <Parametr>
      <Parametr_LICZBA>
        <NazwaWyswietlana>Kwota co najmniej</NazwaWyswietlana>
        <NazwaParametruSQL>@KwotaMin</NazwaParametruSQL>
        <CzyWymagany>true</CzyWymagany>
        <LiczbaCyfr>12</LiczbaCyfr>
        <LiczbaCyfrPoPrzecinku>2</LiczbaCyfrPoPrzecinku>
        <LiczbaMin>0</LiczbaMin>
        <WartoscDomyslna>100.5</WartoscDomyslna>
      </Parametr_LICZBA>
    </Parametr>
    <Parametr>
      <Parametr_FLAGA>
        <NazwaWyswietlana>Tylko zap³acone</NazwaWyswietlana>
        <NazwaParametruSQL>@TylkoZaplacone</NazwaParametruSQL>
        <CzyWymagany>true</CzyWymagany>
        <WartoscDomyslna>true</WartoscDomyslna>
      </Parametr_FLAGA>
    </Parametr>
  </Parametry>
</KonfiguracjaSkryptu>
===KONIEC KONFIGURACJI SKRYPTU===*/
select z.Id, k.Nazwa as Klient, k.Miasto, z.Data, z.Kwota, z.Zaplacone
from Zamowienia z join Klienci k on k.Id = z.KlientId
where (@Klient is null or z.KlientId = @Klient)
  and z.Data >= @DataOd
  and (@Miasto is null or k.Miasto = @Miasto)
  and z.Kwota >= @KwotaMin
  and (@TylkoZaplacone = 0 or z.Zaplacone = 1)
order by z.Id
