// Nation flag codes; the names are the flag sprites' suffixes (flag/tex-flag-{code}).
public enum FlagCodeEnum {
	undefined, alg, arg, arm, aus, aut, aze, bel, bol, bra, bul, can, chi, chn, col, cro, cub, cze, den, dom, ecu, egy, esp, est, fin, fra, gbr, geo, ger, gre, hkg, hun, ina, ind, irl, iri, irq, isl, isr, ita, jam, jor, jpn, kaz, ken, kor, ksa, kuw, lat, ltu, lux, mar, mas, mex, mkd, mlt, mon, ned, ngr, nor, nzl, pak, pan, par, per, phi, pol, por, pur, qat, rou, rsa, rus, sen, srb, sgp, slo, sui, svk, swe, syr, tha, tpe, tun, tur, uae, ukr, uru, usa, uzb, ven, vnm
}
